/*
 * Reserves 136 bytes for the outer value; nested VertexData is a separate 104-byte type, not a
 * field.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 136), NativeCppClass]
internal struct hkxVertexBuffer
{
  private long alignmentMember;

  [StructLayout(LayoutKind.Sequential, Size = 104), NativeCppClass, CLSCompliant(false)]
  public struct VertexData
  {
    private long alignmentMember;
  }
}
