/*
 * Reserves 56 bytes, 8-byte aligned, for a native value kept private.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 56), NativeCppClass]
internal struct hkxNodeSelectionSet
{
  private long alignmentMember;
}
