// One native type under two names: hkVector4 is hkVector4f, hkTransform is hkTransformf.
global using hkVector4 = hkVector4f;
global using hkTransform = hkTransformf;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Opaque native blocks, sized as the engine lays them out; managed code only holds their addresses.
/// The handle and slot words hold one GCHandle or pointer each.
/// </summary>

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass, CLSCompliant(false)]
public struct hkReferencedObject
{
  /// <summary>
  /// A lone long field gives the block the 8-byte alignment of a pointer-sized word, and Size pads
  /// it out to the full length; every struct below whose only field is a long follows this pattern.
  /// </summary>
  private long alignmentMember;
}

/// <summary>
/// sizeof on each of these types reports its Size, so any allocation or layout the wrappers compute
/// with sizeof follows these numbers and changes with them.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass, CLSCompliant(false)]
public struct hkpShape
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass, CLSCompliant(false)]
public struct hkcdShape
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass, CLSCompliant(false)]
public struct hkpShapeContainer
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass, CLSCompliant(false)]
public struct hkpShapeCollection
{
  private long alignmentMember;
}

/// <summary>
/// HkListShape.initShape gets a pointer of this type back from hkpListShape_new; with TakeOwnership
/// it then drops one caller reference per child, so a list of two children removes two references.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass, CLSCompliant(false)]
public struct hkpListShape
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass, CLSCompliant(false)]
public struct hkpConvexShape
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass, CLSCompliant(false)]
public struct hkpConvexVerticesShape
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass, CLSCompliant(false)]
public struct hkpConvexTransformShape
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass, CLSCompliant(false)]
public struct hkpCylinderShape
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 56), NativeCppClass, CLSCompliant(false)]
public struct hkpBvShape
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass, CLSCompliant(false)]
public struct hkpBvCompressedMeshShape
{
  private long alignmentMember;
}

/// <summary>
/// hkpPhantomCallbackShapeOwner puts this 32-byte block first and then its Enter and Leave handles
/// at 8 bytes each: 32 + 8 + 8 = 48, the size Module1.CreatePhantomCallbackShape allocates, so
/// changing this Size moves both handles and that total.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 32), NativeCppClass, CLSCompliant(false)]
public struct hkpPhantomCallbackShape
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass, CLSCompliant(false)]
public struct NativeShapeBuffer
{
  private long alignmentMember;
}

/// <summary>
/// The wrappers use one address as hkReferencedObject*, hkpEntity*, hkpRigidBody* and
/// hkpWorldObject*; these casts only reinterpret the address, so the sizes declared here play no
/// part in them.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass, CLSCompliant(false)]
public struct hkpEntity
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass, CLSCompliant(false)]
public struct hkpRigidBody
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 224), NativeCppClass, CLSCompliant(false)]
public struct hkpRigidBodyCinfo
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass, CLSCompliant(false)]
public struct hkpMotion
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass, CLSCompliant(false)]
public struct hkpCollisionEvent
{
  private long alignmentMember;
}

/// <summary>
/// HkContactPointEvent keeps only a pointer to this 48-byte block, so the event is read in place
/// while the engine's callback runs.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 48), NativeCppClass, CLSCompliant(false)]
public struct hkpContactPointEvent
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 32), NativeCppClass, CLSCompliant(false)]
public struct hkContactPoint
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass, CLSCompliant(false)]
public struct hkpContactPointProperties
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 80), NativeCppClass, CLSCompliant(false)]
public struct hkMassProperties
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 32), NativeCppClass, CLSCompliant(false)]
public struct hkGeometry
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass, CLSCompliant(false)]
public struct hkpConstraintData
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 224), NativeCppClass, CLSCompliant(false)]
public struct hkpFixedConstraintData
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 224), NativeCppClass, CLSCompliant(false)]
public struct hkpHingeConstraintData
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass, CLSCompliant(false)]
public struct hkpConstraintInstance
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass, CLSCompliant(false)]
public struct hkpConstraintMotor
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass, CLSCompliant(false)]
public struct hkpLimitedForceConstraintMotor
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass, CLSCompliant(false)]
public struct hkpPositionConstraintMotor
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass, CLSCompliant(false)]
public struct hkpVelocityConstraintMotor
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass, CLSCompliant(false)]
public struct hkpConstraintMotorInput
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass, CLSCompliant(false)]
public struct hkpConstraintMotorOutput
{
  private long alignmentMember;
}

/// <summary>
/// The internal blocks from here on carry no CLSCompliant attribute, because CLS compliance is
/// checked only on publicly visible types.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
internal struct hkQuaternion
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 48), NativeCppClass]
internal struct hkMatrix3
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 48), NativeCppClass]
internal struct hkQsTransform
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 32), NativeCppClass]
internal struct NativeGeometry
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct hkpSolverResults
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct hkpWorldObject
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct hkpPhysicsSystem
{
  private long alignmentMember;
}

/// <summary>
/// HkRigidBody.OnReaddedToWorld registers a HkContactListener under this type; in a 64-bit process
/// that block is the 8-byte callback pointer the engine calls, followed by the 8-byte handler
/// handle, 16 bytes in all.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct hkpContactListener
{
  private long alignmentMember;
}

/// <summary>
/// An int field keeps both size and alignment at 4 bytes; a long field could not fit in a Size of
/// 4.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass]
internal struct hkResult
{
  private int alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct hkDefaultError
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct hkRootLevelContainer
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct hkRefVariant
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct hkStreamWriter
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct HkErrorHandler
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct NVector
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct NQuaternion
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct NTransform
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct NQsTransform
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct NMatrix3
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct Vector4Handle
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct Matrix3Handle
{
  private long alignmentMember;
}

/// <summary>
/// HkEntity.Init places this handle after the callback pointer in HkContactListener and sizes the
/// block with sizeof, so a larger Size here grows both that AllocateMemory call and the matching
/// DeallocateMemory in disposeUserEntity.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct ContactPointHandle
{
  private long alignmentMember;
}

/// <summary>
/// HkActivationListener holds two of these after its two callback pointers: 8 + 8 + 8 + 8 = 32
/// bytes in a 64-bit process, the size HkEntity passes both to AllocateMemory and to
/// DeallocateMemory.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct ActionHandle
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct RigidBodyHandle
{
  private long alignmentMember;
}

/// <summary>
/// Enter and Leave in hkpPhantomCallbackShapeOwner are each one of these; OnPhantomDestroyed frees
/// both when the engine is about to free the shape.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct PhantomHandle
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct ConstraintHandle
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct ReferenceBaseHandle
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct GcHandlePointer
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct ManagedReference
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
internal struct NativeHandle16
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct RefVariantSlot
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct WordSlot23
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 32), NativeCppClass]
internal struct QuadSlotA
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
internal struct SmallPairA
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct RootContainerPointer
{
  private long alignmentMember;
}

/// <summary>
/// As with hkResult, the int field keeps alignment at 4 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass]
internal struct FloatHandle
{
  private int alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass]
internal struct PackedIntFour
{
  private int alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 208), NativeCppClass]
internal struct NativeBreakOffPoints
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
internal struct NativeBreakOffPointView
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
internal struct NativeKeyArray
{
  private long alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
internal struct NativeUInt32Array
{
  private long alignmentMember;
}

/// <summary>
/// A single byte field keeps size and alignment at one byte, so an array of these has a stride of
/// one with no gaps.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass]
internal struct hkUFloat8
{
  private byte alignmentMember;
}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct hkpCollidable
{
  private long alignmentMember;
}

/// <summary>
/// Numbered as the engine numbers them; HkCollidableQualityType is cast straight to this type.
/// </summary>
internal enum hkpCollidableQualityType
{
  /// <summary>
  /// Fixed is 0 and Bullet is 5, in the same order as HkCollidableQualityType; Moving, for example,
  /// is 3 on both sides, so reordering either enum alone changes the quality the engine receives.
  /// </summary>
  HK_COLLIDABLE_QUALITY_FIXED,
  HK_COLLIDABLE_QUALITY_KEYFRAMED,
  HK_COLLIDABLE_QUALITY_DEBRIS,
  HK_COLLIDABLE_QUALITY_MOVING,
  HK_COLLIDABLE_QUALITY_CRITICAL,
  HK_COLLIDABLE_QUALITY_BULLET
}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass, CLSCompliant(false)]
public struct hkpCallbackConstraintMotor
{
  private long alignmentMember;

  public enum CallbackType
  {
    /// <summary>
    /// Position is 0, Velocity 1 and User 2; HkCallbackConstraintMotor.create passes the chosen
    /// value to hkpCallbackConstraintMotor_new unchanged.
    /// </summary>
    Position,
    Velocity,
    User
  }
}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct hkpBreakOffPartsUtil
{
  private long alignmentMember;

  /// <summary>
  /// The game's answer when an impulse passes a limit; HkBreakOffLogicResult uses the same numbering.
  /// </summary>
  public enum BreakOffGameControlResult
  {
    /// <summary>
    /// BREAK_OFF is 0 and DO_NOT_BREAK_OFF is 1, matching BreakOff and DoNotBreakOff, so the value
    /// a BreakLogicHandler returns converts by its number.
    /// </summary>
    BREAK_OFF,
    DO_NOT_BREAK_OFF
  }
}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct hkpBreakOffPartsListener
{
  private long alignmentMember;

  [StructLayout(LayoutKind.Sequential, Size = 32), NativeCppClass]
  public struct ContactImpulseLimitBreachedEvent
  {
    private long alignmentMember;
  }
}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct hkError
{
  private long alignmentMember;

  public enum Message
  {
    /// <summary>
    /// Report is 0, Warning 1, Assert 2 and Error 3; MessageType repeats this order, so a value
    /// converts between the two enums by its number.
    /// </summary>
    MESSAGE_REPORT,
    MESSAGE_WARNING,
    MESSAGE_ASSERT,
    MESSAGE_ERROR
  }
}

/// <summary>
/// Names for hkError.Message, in the same order.
/// </summary>
internal enum MessageType
{
  Report,
  Warning,
  Assert,
  Error
}

/// <summary>
/// With no fields of its own, the outer struct only groups the nested types; C# gives such an empty
/// struct a size of one byte.
/// </summary>
[NativeCppClass]
internal struct hkSerializeUtil
{
  [StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass]
  public struct SaveOptions
  {
    private int alignmentMember;
  }

  [Flags]
  public enum SaveOptionBits
  {
    /// <summary>
    /// SAVE_DEFAULT sets no bits, so HasFlag(SAVE_DEFAULT) is true for any value, and text output
    /// is requested by setting bit 1.
    /// </summary>
    SAVE_DEFAULT = 0,
    SAVE_TEXT_FORMAT = 1
  }
}

[NativeCppClass]
public struct hkdIntegrityAnalyzer
{
  [StructLayout(LayoutKind.Sequential, Size = 48), NativeCppClass, CLSCompliant(false)]
  public struct Config
  {
    private long alignmentMember;
  }

  [StructLayout(LayoutKind.Sequential, Size = 96), NativeCppClass, CLSCompliant(false)]
  public struct Results
  {
    private long alignmentMember;
  }
}

/// <summary>
/// The engine trigger volume behind HkTriggerVolume.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 104), NativeCppClass]
internal struct HkTriggerVolumeNative
{
  private long alignmentMember;
}
