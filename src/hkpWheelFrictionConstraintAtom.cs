/*
 * Reserves 64 bytes for the outer value; the nested 44-byte Axle is 4-byte aligned by its int and
 * isn't a field.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 64), NativeCppClass, UnsafeValueType]
internal struct hkpWheelFrictionConstraintAtom
{
  private long alignmentMember;

  [StructLayout(LayoutKind.Sequential, Size = 44), NativeCppClass, CLSCompliant(false)]
  public struct Axle
  {
    private int alignmentMember;
  }
}
