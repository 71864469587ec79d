/*
 * Reserves 104 bytes for the outer native value; nested Triangle is a separate 16-byte,
 * 4-byte-aligned type, not a field.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 104), NativeCppClass]
internal struct hkpSimpleMeshShape
{
  private long alignmentMember;

  [StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass, UnsafeValueType, CLSCompliant(false)]
  public struct Triangle
  {
    private int alignmentMember;
  }
}
