/*
 * Reserves 32 bytes for the outer value; nested Item is a separate 16-byte type, not a field of
 * it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 32), NativeCppClass]
internal struct hkxEnum
{
  private long alignmentMember;

  [StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass, CLSCompliant(false)]
  public struct Item
  {
    private long alignmentMember;
  }
}
