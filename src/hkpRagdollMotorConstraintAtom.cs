/*
 * Reserves 96 bytes at 8-byte alignment; the sole field is private, so contents stay hidden.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 96), NativeCppClass, UnsafeValueType]
internal struct hkpRagdollMotorConstraintAtom
{
  private long alignmentMember;
}
