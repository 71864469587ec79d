/*
 * Reserves 240 bytes at 8-byte alignment, flagged as holding an unmanaged buffer.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 240), NativeCppClass, UnsafeValueType]
internal struct hkxScene
{
  private long alignmentMember;
}
