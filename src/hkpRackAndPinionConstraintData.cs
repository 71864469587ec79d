/*
 * Reserves a 192-byte outer value plus nested Atoms (160 bytes) and Runtime (20 bytes, 4-byte
 * aligned); being types rather than fields, they leave the outer size at 192.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 192), NativeCppClass, UnsafeValueType]
internal struct hkpRackAndPinionConstraintData
{
  private long alignmentMember;

  [StructLayout(LayoutKind.Sequential, Size = 160), NativeCppClass, UnsafeValueType, CLSCompliant(false)]
  public struct Atoms
  {
    private long alignmentMember;
  }

  [StructLayout(LayoutKind.Sequential, Size = 20), NativeCppClass, UnsafeValueType, CLSCompliant(false)]
  public struct Runtime
  {
    private int alignmentMember;
  }
}
