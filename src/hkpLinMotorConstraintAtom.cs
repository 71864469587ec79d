/*
 * Reserves 32 bytes at 8-byte alignment for a native value managed code can't read.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 32), NativeCppClass, UnsafeValueType]
internal struct hkpLinMotorConstraintAtom
{
  private long alignmentMember;
}
