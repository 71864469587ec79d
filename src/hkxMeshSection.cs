/*
 * Reserves 112 bytes at 8-byte alignment with no accessible members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 112), NativeCppClass]
internal struct hkxMeshSection
{
  private long alignmentMember;
}
