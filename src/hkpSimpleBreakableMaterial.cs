/*
 * Reserves 32 bytes at 8-byte alignment; contents aren't reachable from managed code.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 32), NativeCppClass]
internal struct hkpSimpleBreakableMaterial
{
  private long alignmentMember;
}
