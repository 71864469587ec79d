/*
 * Reserves 48 bytes, aligned to 8, for a native value managed code can't inspect.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 48), NativeCppClass, UnsafeValueType]
internal struct hkpSetLocalTranslationsConstraintAtom
{
  private long alignmentMember;
}
