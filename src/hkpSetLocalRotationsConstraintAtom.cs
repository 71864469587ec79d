/*
 * Sets aside 112 bytes, 8-byte aligned, for a native value with hidden contents.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 112), NativeCppClass, UnsafeValueType]
internal struct hkpSetLocalRotationsConstraintAtom
{
  private long alignmentMember;
}
