/*
 * Reserves 40 bytes for the outer value; nested ControlPoint is a separate 64-byte type, larger
 * than the outer one but not a field of it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 40), NativeCppClass]
internal struct hkxSpline
{
  private long alignmentMember;

  [StructLayout(LayoutKind.Sequential, Size = 64), NativeCppClass, UnsafeValueType, CLSCompliant(false)]
  public struct ControlPoint
  {
    private long alignmentMember;
  }
}
