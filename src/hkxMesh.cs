/*
 * Reserves 48 bytes for the outer value; the nested 48-byte UserChannelInfo is a type, not a
 * field.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 48), NativeCppClass]
internal struct hkxMesh
{
  private long alignmentMember;

  [StructLayout(LayoutKind.Sequential, Size = 48), NativeCppClass, CLSCompliant(false)]
  public struct UserChannelInfo
  {
    private long alignmentMember;
  }
}
