/*
 * Reserves 288 bytes for the outer native value; nested Atoms (256 bytes) and Runtime (88 bytes,
 * 4-byte aligned by an int) are separate types, not fields, so neither counts toward it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 288), NativeCppClass, UnsafeValueType]
internal struct hkpPrismaticConstraintData
{
  private long alignmentMember;

  [StructLayout(LayoutKind.Sequential, Size = 256), NativeCppClass, UnsafeValueType, CLSCompliant(false)]
  public struct Atoms
  {
    private long alignmentMember;
  }

  [StructLayout(LayoutKind.Sequential, Size = 88), NativeCppClass, UnsafeValueType, CLSCompliant(false)]
  public struct Runtime
  {
    private int alignmentMember;
  }
}
