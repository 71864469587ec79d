/*
 * Reserves 16 bytes at 8-byte alignment with no accessible members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
internal struct hkxAttribute
{
  private long alignmentMember;
}
