/*
 * Reserves an 8-byte native value whose single private field blocks access.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct hkpICellShapeProvider
{
  private long alignmentMember;
}
