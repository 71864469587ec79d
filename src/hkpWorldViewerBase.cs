/*
 * Reserves 80 bytes, 8-byte aligned, for a native value kept private.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 80), NativeCppClass]
internal struct hkpWorldViewerBase
{
  private long alignmentMember;
}
