/*
 * Reserves 16 bytes with 4-byte alignment for a native value kept private.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass, UnsafeValueType]
internal struct hkpRackAndPinionConstraintAtom
{
  private int alignmentMember;
}
