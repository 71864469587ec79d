/*
 * Reserves 72 bytes at 8-byte alignment; its one private field hides the contents.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 72), NativeCppClass, UnsafeValueType]
internal struct hkpNullCollisionFilter
{
  private long alignmentMember;
}
