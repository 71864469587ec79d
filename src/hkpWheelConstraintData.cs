/*
 * Reserves 400 bytes for the outer value; nested Atoms (336 bytes, 8-byte aligned) and Runtime (48
 * bytes, 4-byte aligned by a float) are types, not fields, so they don't add to it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 400), NativeCppClass, UnsafeValueType]
internal struct hkpWheelConstraintData
{
  private long alignmentMember;

  [StructLayout(LayoutKind.Sequential, Size = 336), NativeCppClass, UnsafeValueType, CLSCompliant(false)]
  public struct Atoms
  {
    private long alignmentMember;
  }

  [StructLayout(LayoutKind.Sequential, Size = 48), NativeCppClass, UnsafeValueType, CLSCompliant(false)]
  public struct Runtime
  {
    private float alignmentMember;
  }
}
