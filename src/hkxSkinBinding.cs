/*
 * Reserves 128 bytes, 8-byte aligned, flagged as holding an unmanaged buffer.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 128), NativeCppClass, UnsafeValueType]
internal struct hkxSkinBinding
{
  private long alignmentMember;
}
