/*
 * Reserves 192 bytes for the outer value; nested UsageMap is 4 bytes, 2-byte aligned by its short,
 * and not a field.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 192), NativeCppClass]
internal struct hkxVertexAnimation
{
  private long alignmentMember;

  [StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass, CLSCompliant(false)]
  public struct UsageMap
  {
    private short alignmentMember;
  }
}
