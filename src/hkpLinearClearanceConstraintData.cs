/*
 * Reserves a 320-byte native value and declares nested Atoms (288 bytes) and Runtime (120 bytes);
 * nested types aren't fields, so neither adds to the 320.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 320), NativeCppClass, UnsafeValueType]
internal struct hkpLinearClearanceConstraintData
{
  private long alignmentMember;

  [StructLayout(LayoutKind.Sequential, Size = 288), NativeCppClass, UnsafeValueType, CLSCompliant(false)]
  public struct Atoms
  {
    private long alignmentMember;
  }

  [StructLayout(LayoutKind.Sequential, Size = 120), NativeCppClass, UnsafeValueType, CLSCompliant(false)]
  public struct Runtime
  {
    private int alignmentMember;
  }
}
