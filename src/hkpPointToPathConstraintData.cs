using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// 208-byte opaque constraint data.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 208), NativeCppClass, UnsafeValueType]
internal struct hkpPointToPathConstraintData
{
  private long alignmentMember;

  /// <summary>
  /// 68 bytes with float alignment, 17 floats' worth. The size is not a multiple of 8.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Size = 68), NativeCppClass, UnsafeValueType, CLSCompliant(false)]
  public struct Runtime
  {
    private float alignmentMember;
  }

  /// <summary>
  /// HkPointToPathConstraintData.Orientation is cast straight to this type, so both start at 1.
  /// </summary>
  public enum OrientationConstraintType
  {
    CONSTRAIN_ORIENTATION_NONE = 1,
    CONSTRAIN_ORIENTATION_ALLOW_SPIN,
    CONSTRAIN_ORIENTATION_TO_PATH
  }
}
