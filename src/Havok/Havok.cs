/*
 * Defines the flag values and callback signatures for collision and trigger notifications, and
 * fixed-size value types that managed code can hold and pass but not read, since each one's only
 * field is private.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 56), CLSCompliant(false)]
[NativeCppClass, UnsafeValueType]
public struct hkpRootBodyShapePair
{
  private long alignmentMember;
}

namespace Havok
{
  [Flags]
  public enum EventType
  {
    EnteredEvent = 1,
    LeftEvent = 2,
    EnteredAndLeftEvent = EnteredEvent | LeftEvent, // 0x00000003
    /// <summary>
    /// 6 is LeftEvent (2) plus an unnamed bit 4, so a test such as (type &amp; EventType.LeftEvent)
    /// != 0 is also true for it.
    /// </summary>
    TriggerBodyLeftEvent = 6,
  }

  public delegate void CollisionEventHandler(
    ref HkCollisionEvent collisionEvent);

  /// <summary>
  /// The eventType argument is a flags value and may carry more than one bit, as 3 does for entered
  /// and left together.
  /// </summary>
  public delegate void HkTriggerVolumeBodyEvent(
    HkRigidBody body,
    EventType eventType);

  [StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
  internal struct HkJobProfilerNative
  {
    private long alignmentMember;
  }

  [StructLayout(LayoutKind.Sequential, Size = 48), NativeCppClass]
  internal struct HkdBreakableBodyListener
  {
    private long alignmentMember;
  }

  [StructLayout(LayoutKind.Sequential, Size = 144), NativeCppClass, UnsafeValueType]
  internal struct HkUserCameraDebugViewer
  {
    private long alignmentMember;
  }

  [StructLayout(LayoutKind.Sequential, Size = 88), NativeCppClass]
  internal struct HkVelocityDebugViewer
  {
    private long alignmentMember;
  }

  [StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
  internal struct HkWheelResponseModifier
  {
    private long alignmentMember;
  }

  [StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
  internal struct BatchShapeProvider
  {
    private long alignmentMember;
  }

  [StructLayout(LayoutKind.Sequential, Size = 32), NativeCppClass, CLSCompliant(false)]
  public struct DebugHkdShapeRegistry
  {
    private long alignmentMember;
  }
}
