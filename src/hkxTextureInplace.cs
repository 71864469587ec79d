/*
 * Reserves 56 bytes, 8-byte aligned, flagged as holding an unmanaged buffer.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 56), NativeCppClass, UnsafeValueType]
internal struct hkxTextureInplace
{
  private long alignmentMember;
}
