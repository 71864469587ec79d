/*
 * Reserves a 64-byte native value at 8-byte alignment, flagged as holding an unmanaged buffer.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 64), NativeCppClass, UnsafeValueType]
internal struct hkpShapeRayCastInput
{
  private long alignmentMember;
}
