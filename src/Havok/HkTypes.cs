using System;

namespace Havok
{
    /// <summary>
    /// The kind of shape the engine built, numbered as the engine numbers its kinds.
    /// </summary>
    public enum HkShapeType
    {
        Invalid = 0,
        List = 1,
        Bv = 2,
        ConvexVertices = 3,
        Cylinder = 4,
        BvCompressedMesh = 5,
        SimpleMesh = 6,
        PhantomCallback = 7
    }

    /// <summary>
    /// None: a container adds its own reference to each child. TakeOwnership: the container takes
    /// over the caller's reference instead.
    /// </summary>
    public enum HkReferencePolicy
    {
        None,
        TakeOwnership
    }

    public enum HkWeldingType
    {
        None,
        AntiClockwise,
        Clockwise,
        TwoSided
    }

    /// <summary>
    /// Numbered as hkpCollidableQualityType, because HkEntity casts straight across.
    /// </summary>
    public enum HkCollidableQualityType
    {
        Fixed,
        Keyframed,
        Debris,
        Moving,
        Critical,
        Bullet
    }

    /// <summary>
    /// A rigid body's answer when the engine finds an impulse over a break-off limit; numbered as
    /// hkpBreakOffPartsUtil.BreakOffGameControlResult.
    /// </summary>
    public enum HkBreakOffLogicResult
    {
        BreakOff,
        DoNotBreakOff
    }

    public delegate void HkEntityHandler(HkEntity entity);

    public delegate void ContactPointEventHandler(ref HkContactPointEvent e);

    public delegate void HkPhantomHandler(HkRigidBody body);

    public delegate void MotorCallback(HkCallbackConstraintMotor motor, HkConstraintMotorInput input, HkConstraintMotorOutput output);

    public delegate void BreakableBodyReplaced(ref HkdReplaceBodyEvent e);

    public delegate void BreakableBodyAdded(HkdBreakableBody body);

    public delegate void BeforeBodyControllerOperation(HkdBreakableBody body);

    public delegate void AfterBodyControllerOperation(HkdBreakableBody body);
}
