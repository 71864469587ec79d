/*
 * Groups two fixed-size nested types; the outer struct has no fields and no StructLayout, so its
 * own managed size is one byte.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass]
internal struct hkpHavokSnapshot
{
  [StructLayout(LayoutKind.Sequential, Size = 32), NativeCppClass, CLSCompliant(false)]
  public struct ConvertListener
  {
    private long alignmentMember;
  }

  [StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass, CLSCompliant(false)]
  public struct Options
  {
    private int alignmentMember;
  }
}
