/*
 * Reserves 16 bytes for the outer value; the nested 24-byte ElementDecl is larger, but as a type
 * rather than a field it adds nothing.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
internal struct hkxVertexDescription
{
  private long alignmentMember;

  [StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass, CLSCompliant(false)]
  public struct ElementDecl
  {
    private long alignmentMember;
  }
}
