/*
 * Reserves 144 bytes for the outer value; nested AnnotationData is a separate 16-byte type that
 * adds nothing to it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 144), NativeCppClass, UnsafeValueType]
internal struct hkxNode
{
  private long alignmentMember;

  [StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass, CLSCompliant(false)]
  public struct AnnotationData
  {
    private long alignmentMember;
  }
}
