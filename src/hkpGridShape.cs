/*
 * Reserves a 224-byte, 8-byte-aligned native value and declares four nested fixed-size types; they
 * are types rather than fields, so they add nothing to the 224.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 224), NativeCppClass, UnsafeValueType]
internal struct hkpGridShape
{
  private long alignmentMember;

  /// <summary>
  /// At 16384 bytes, each BlockInfo passed or returned by value copies 16 KB, so passing it by ref
  /// avoids that copy.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Size = 16384), NativeCppClass, UnsafeValueType]
  internal struct BlockInfo
  {
    private int alignmentMember;
  }

  [StructLayout(LayoutKind.Sequential, Size = 6), NativeCppClass, CLSCompliant(false)]
  public struct Position
  {
    private short alignmentMember;
  }

  [StructLayout(LayoutKind.Sequential, Size = 14), NativeCppClass, UnsafeValueType, CLSCompliant(false)]
  public struct RemovalResult
  {
    private short alignmentMember;
  }

  [StructLayout(LayoutKind.Sequential, Size = 32), NativeCppClass, CLSCompliant(false)]
  public struct ShapeInfo
  {
    private long alignmentMember;
  }
}
