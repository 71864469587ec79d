/*
 * Reserves 416 bytes for the outer native value and declares nested Atoms (384 bytes) and Runtime
 * (176 bytes), both 8-byte aligned; neither is a field, so 416 stands alone.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 416), NativeCppClass, UnsafeValueType]
internal struct hkpRagdollConstraintData
{
  private long alignmentMember;

  [StructLayout(LayoutKind.Sequential, Size = 384), NativeCppClass, UnsafeValueType, CLSCompliant(false)]
  public struct Atoms
  {
    private long alignmentMember;
  }

  [StructLayout(LayoutKind.Sequential, Size = 176), NativeCppClass, UnsafeValueType, CLSCompliant(false)]
  public struct Runtime
  {
    private long alignmentMember;
  }
}
