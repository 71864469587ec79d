/*
 * Reserves 96 bytes, 8-byte aligned, flagged as holding an unmanaged buffer.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 96), NativeCppClass, UnsafeValueType]
internal struct hkxLight
{
  private long alignmentMember;
}
