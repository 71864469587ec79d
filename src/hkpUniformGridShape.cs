/*
 * Reserves a 304-byte native value and declares three nested internal types of 32, 8 and 16 bytes;
 * they are types rather than fields, so the 304 holds on its own.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 304), NativeCppClass, UnsafeValueType]
internal struct hkpUniformGridShape
{
  private long alignmentMember;

  [StructLayout(LayoutKind.Sequential, Size = 32), NativeCppClass]
  internal struct BatchInfo
  {
    private long alignmentMember;
  }

  [StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
  internal struct ShapeDecorator
  {
    private long alignmentMember;
  }

  [StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
  internal struct ShapeQueryResult
  {
    private long alignmentMember;
  }
}
