/*
 * Reserves 80 bytes, 8-byte aligned, flagged as holding an unmanaged buffer.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 80), NativeCppClass, UnsafeValueType]
internal struct hkxCamera
{
  private long alignmentMember;
}
