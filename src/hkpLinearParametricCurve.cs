/*
 * Reserves an 80-byte, 8-byte-aligned native value whose contents stay private.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 80), NativeCppClass, UnsafeValueType]
internal struct hkpLinearParametricCurve
{
  private long alignmentMember;
}
