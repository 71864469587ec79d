/*
 * Reserves 32 bytes with 4-byte alignment, set by its only private int.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 32), NativeCppClass, UnsafeValueType]
internal struct hkpTwistLimitConstraintAtom
{
  private int alignmentMember;
}
