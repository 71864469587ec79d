/*
 * Holds two nested fixed-size types of 80 and 64 bytes with 8-byte alignment; the field-less outer
 * struct is one byte in managed size and only groups them.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass]
internal struct hkpKeyFrameUtility
{
  [StructLayout(LayoutKind.Sequential, Size = 80), NativeCppClass, UnsafeValueType, CLSCompliant(false)]
  public struct AccelerationInfo
  {
    private long alignmentMember;
  }

  [StructLayout(LayoutKind.Sequential, Size = 64), NativeCppClass, UnsafeValueType, CLSCompliant(false)]
  public struct KeyFrameInfo
  {
    private long alignmentMember;
  }
}
