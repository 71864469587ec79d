/*
 * Reserves 96 bytes, 8-byte aligned, with no accessible members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 96), NativeCppClass, UnsafeValueType]
internal struct hkpSmartListShape
{
  private long alignmentMember;
}
