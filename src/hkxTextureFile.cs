/*
 * Reserves 40 bytes at 8-byte alignment for a native value.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 40), NativeCppClass]
internal struct hkxTextureFile
{
  private long alignmentMember;
}
