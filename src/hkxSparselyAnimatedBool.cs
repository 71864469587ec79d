/*
 * Reserves 48 bytes at 8-byte alignment for a native value.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 48), NativeCppClass]
internal struct hkxSparselyAnimatedBool
{
  private long alignmentMember;
}
