/*
 * Reserves 96 bytes, 8-byte aligned, for a native type managed code cannot read.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 96), NativeCppClass]
internal struct hkpInactiveContactPointViewer
{
  private long alignmentMember;
}
