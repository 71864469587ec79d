/*
 * Groups three nested fixed-size types, one of 8 bytes and two of 96 bytes flagged as holding
 * unmanaged buffers; the outer struct has no fields or layout, so it is one byte in managed size.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass]
internal struct hkpShapeCutterUtil
{
  [StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass, CLSCompliant(false)]
  public struct ConvexShapeCollector
  {
    private long alignmentMember;
  }

  [StructLayout(LayoutKind.Sequential, Size = 96), NativeCppClass, UnsafeValueType, CLSCompliant(false)]
  public struct IntersectShapeInput
  {
    private long alignmentMember;
  }

  [StructLayout(LayoutKind.Sequential, Size = 96), NativeCppClass, UnsafeValueType, CLSCompliant(false)]
  public struct SubtractShapeInput
  {
    private long alignmentMember;
  }
}
