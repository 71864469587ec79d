/*
 * Reserves 56 bytes, 8-byte aligned, with no accessible members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 56), NativeCppClass]
internal struct hkxSparselyAnimatedEnum
{
  private long alignmentMember;
}
