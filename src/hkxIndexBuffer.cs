/*
 * Reserves 64 bytes at 8-byte alignment for a native value.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 64), NativeCppClass]
internal struct hkxIndexBuffer
{
  private long alignmentMember;
}
