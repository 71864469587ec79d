/*
 * Reserves 24 bytes, 8-byte aligned, hiding its contents from managed code.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
internal struct hkxAttributeGroup
{
  private long alignmentMember;
}
