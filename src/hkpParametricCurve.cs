/*
 * Reserves a 16-byte, 8-byte-aligned native value with no accessible members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
internal struct hkpParametricCurve
{
  private long alignmentMember;
}
