/*
 * Checks that constraint data, constraint motors and a parametric curve made through the wrappers
 * hold their values in the native objects, reading most of them back through Engine getters and
 * engine reference counts. The callback motor test drives a native solve that calls back into a
 * managed handler and returns the handler's output.
 */
using VRageMath;
using Xunit;

namespace Havok.Tests;

public unsafe class ConstraintTests
{
    [Fact]
    public void ConstraintDataReachesTheEngine()
    {
        using var fixedData = new HkFixedConstraintData();
        using var hinge = new HkHingeConstraintData();
        // A freshly constructed data wrapper owns the single engine reference; the using
        // declarations release it at the end.
        Assert.Equal(1, Engine.Count(fixedData.NativeObject));
        Assert.Equal(1, Engine.Count(hinge.NativeObject));

        var clearance = new HkLinearClearanceConstraintData();
        clearance.SetLimits(-1, 1, -2, 2, -3, 3);
        // SetLimits takes min/max pairs per axis, and they appear in that order at indices 0 to 5.
        Assert.Equal(new[] { -1f, 1, -2, 2, -3, 3 }, Enumerable.Range(0, 6).Select(i => Engine.ClearanceLimit(clearance.NativeObject, i)));
        clearance.MaxFrictionForce = 12.5f;
        clearance.TargetPosition = 0.75f;
        Assert.Equal(12.5f, clearance.MaxFrictionForce);
        Assert.Equal(0.75f, clearance.TargetPosition);

        var constraint = new HkConstraint(Engine.NewConstraint(clearance.NativeObject));
        clearance.SetMotorEnabled(constraint, true);
        Assert.Equal(1, Engine.IsMotorEnabled(constraint.NativeObject));
        clearance.SetMotorEnabled(constraint, false);
        Assert.Equal(0, Engine.IsMotorEnabled(constraint.NativeObject));

        var pointToPath = new HkPointToPathConstraintData();
        pointToPath.SetOrientationType(HkPointToPathConstraintData.Orientation.CONSTRAIN_ORIENTATION_TO_PATH);
        // The CONSTRAIN_ORIENTATION_TO_PATH value reaches the engine as 3.
        Assert.Equal(3, Engine.OrientationType(pointToPath.NativeObject));
    }

    [Fact]
    public void RagdollDataValuesAreReadBackFromTheEngine()
    {
        IntPtr native = Engine.NewRagdollData();
        var ragdoll = new HkRagdollConstraintData(native);
        // Wrapping an existing native pointer adds a reference: the engine's own plus the
        // wrapper's makes 2.
        Assert.Equal(2, Engine.Count(native));
        ragdoll.PlaneMinAngularLimit = -0.5f;
        ragdoll.PlaneMaxAngularLimit = 0.5f;
        ragdoll.TwistMinAngularLimit = -0.25f;
        ragdoll.TwistMaxAngularLimit = 0.25f;
        ragdoll.MaxFrictionTorque = 3f;
        Assert.Equal(new[] { -0.5f, 0.5f, -0.25f, 0.25f, 3f },
            new[] { ragdoll.PlaneMinAngularLimit, ragdoll.PlaneMaxAngularLimit, ragdoll.TwistMinAngularLimit, ragdoll.TwistMaxAngularLimit, ragdoll.MaxFrictionTorque });

        var frame = new[] { new Vector3(1, 0, 0), new Vector3(0, 1, 0), new Vector3(0, 0, 1), new Vector3(1, 1, 0), new Vector3(0, 1, 1), new Vector3(2, 3, 4) };
        // The six vectors arrive in the engine frame in the order passed.
        ragdoll.SetInBodySpaceInternal(frame[0], frame[1], frame[2], frame[3], frame[4], frame[5]);
        var engineFrame = new Vector3[6];
        Engine.RagdollFrame(native, engineFrame);
        Assert.Equal(frame, engineFrame);

        ragdoll.SetAsymmetricConeAngle(-0.1f, 0.7f);
        ragdoll.SetConeLimitStabilization(true);
        Assert.Equal(1, Engine.RagdollCone(native, out float coneMin, out float coneMax));
        Assert.Equal((-0.1f, 0.7f), (coneMin, coneMax));
    }

    [Fact]
    public void CallbackMotorAnswersTheEngineSolve()
    {
        var motor = new HkCallbackConstraintMotor();
        HkCallbackConstraintMotor seen = null;
        motor.OnMotorCallback += (m, input, output) =>
        {
            seen = m;
            // With effective mass 3 and current position 1 the engine returns 3 × 2 + 1 = 7, so
            // output.TargetPosition is expected to start at the current position.
            output.TargetPosition = input.EffectiveMass * 2 + output.TargetPosition;
        };
        Assert.Equal(7f, Engine.SolveMotor(motor.NativeObject, 3f, 1f));
        Assert.Same(motor, seen);

        var noHandler = new HkCallbackConstraintMotor((int)hkpCallbackConstraintMotor.CallbackType.Velocity);
        // Without a handler the solve returns the current position 1.5 unchanged.
        Assert.Equal(1.5f, Engine.SolveMotor(noHandler.NativeObject, 3f, 1.5f));
    }

    [Fact]
    public void MotorsServeAsADataMotorAndNullClearsIt()
    {
        var clearance = new HkLinearClearanceConstraintData();
        var position = new HkPositionConstraintMotor();
        var velocity = new HkVelocityConstraintMotor();

        clearance.Motor = position;
        Assert.Equal(position.NativeObject, Engine.ClearanceMotor(clearance.NativeObject));
        // Assigning a motor adds an engine reference (2); replacing it releases the old one, and
        // null clears the pointer and releases velocity's reference.
        Assert.Equal(2, Engine.Count(position.NativeObject));
        clearance.Motor = velocity;
        Assert.Equal(1, Engine.Count(position.NativeObject));
        Assert.Same(velocity, clearance.Motor);
        clearance.Motor = null;
        Assert.Equal(IntPtr.Zero, Engine.ClearanceMotor(clearance.NativeObject));
        Assert.Equal(1, Engine.Count(velocity.NativeObject));

        var curve = new HkLinearParametricCurve { Native = (hkpLinearParametricCurve*)Engine.NewCurve() };
        curve.AddReference();
        // The curve's count goes 1 → 2 → 1 with one AddReference and one RemoveReference.
        Assert.Equal(2, curve.ReferenceCount);
        curve.RemoveReference();
        Assert.Equal(1, curve.ReferenceCount);
    }
}
