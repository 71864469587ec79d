/*
 * Reserves 88 bytes, aligned to 8, hiding its contents from managed code.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 88), NativeCppClass]
internal struct hkpToiContactPointViewer
{
  private long alignmentMember;
}
