/*
 * Reserves 224 bytes for the outer value; nested Property (8 bytes, 4-byte aligned) and
 * TextureStage (16 bytes, 8-byte aligned) are types, not fields, so neither adds to it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 224), NativeCppClass, UnsafeValueType]
internal struct hkxMaterial
{
  private long alignmentMember;

  [StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass, CLSCompliant(false)]
  public struct Property
  {
    private int alignmentMember;
  }

  [StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass, CLSCompliant(false)]
  public struct TextureStage
  {
    private long alignmentMember;
  }
}
