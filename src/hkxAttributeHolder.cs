/*
 * Reserves 32 bytes at 8-byte alignment; the single field is private.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 32), NativeCppClass]
internal struct hkxAttributeHolder
{
  private long alignmentMember;
}
