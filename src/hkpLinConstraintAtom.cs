/*
 * Reserves 16 bytes with 2-byte alignment, set by its only private short field.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass, UnsafeValueType]
internal struct hkpLinConstraintAtom
{
  private short alignmentMember;
}
