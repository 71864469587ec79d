/*
 * Sets aside 80 bytes, aligned to 8, for a native value with no accessible members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 80), NativeCppClass, UnsafeValueType]
internal struct hkpMalleableConstraintData
{
  private long alignmentMember;
}
