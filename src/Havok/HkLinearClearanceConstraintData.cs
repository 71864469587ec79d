/*
 * Wraps a native linear clearance constraint data object kept in the base class's
 * m_referencedObject, which Native reinterprets as the specific type. The constructor allocates
 * and constructs it. Limits, friction, target position, the motor and motor enabling are each
 * forwarded as native calls on that pointer. Motor keeps the managed motor in m_motor so the
 * getter returns the same instance, while the native side receives only its raw pointer.
 */
using System.Runtime.InteropServices;

namespace Havok;

public class HkLinearClearanceConstraintData : HkConstraintData
{
    public enum ConstraintType
    {
        PRISMATIC,
        HINGE,
        BALL_SOCKET
    }

    private HkConstraintMotor m_motor;

    internal unsafe global::hkpLinearClearanceConstraintData* Native => (global::hkpLinearClearanceConstraintData*)m_referencedObject;

    public unsafe HkLinearClearanceConstraintData()
    {
        // This uses two guards. The inner finally deletes the raw block if the native constructor
        // throws. The outer finally calls base.Dispose(true) if anything fails before succeeded is
        // set.
        bool succeeded = false;
        try
        {
            global::hkpLinearClearanceConstraintData* memory = (global::hkpLinearClearanceConstraintData*)Module1.hkpLinearClearanceConstraintData_New(320uL);
            bool constructed = false;
            global::hkpLinearClearanceConstraintData* data;
            try
            {
                data = ((memory == null) ? null : Module1.hkpLinearClearanceConstraintData_Ctor(memory));
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Module1.hkpLinearClearanceConstraintData_Delete(memory, 320uL);
                }
            }
            m_referencedObject = (hkReferencedObject*)data;
            succeeded = true;
        }
        finally
        {
            if (!succeeded)
            {
                base.Dispose(true);
            }
        }
    }

    public unsafe void SetLimits(float min0, float max0, float min1, float max1, float min2, float max2)
    {
        // The six values go to native code as three min/max pairs, in the order given.
        Module1.hkpLinearClearanceConstraintData_SetLimits(Native, min0, max0, min1, max1, min2, max2);
    }

    public unsafe float MaxFrictionForce
    {
        get
        {
            return Module1.hkpLinearClearanceConstraintData_GetMaxFrictionForce(Native);
        }
        set
        {
            Module1.hkpLinearClearanceConstraintData_SetMaxFrictionForce(Native, value);
        }
    }

    public unsafe float TargetPosition
    {
        get
        {
            return Module1.hkpLinearClearanceConstraintData_GetTargetPosition(Native);
        }
        set
        {
            Module1.hkpLinearClearanceConstraintData_SetTargetPosition(Native, value);
        }
    }

    public unsafe HkConstraintMotor Motor
    {
        get
        {
            return m_motor;
        }
        set
        {
            m_motor = value;
            global::hkpConstraintMotor* nativeMotor;
            // A null motor sends a null native pointer and also clears m_motor, so the getter then
            // returns null.
            if (value != null)
            {
                nativeMotor = (global::hkpConstraintMotor*)value.m_referencedObject;
            }
            else
            {
                nativeMotor = null;
            }
            Module1.hkpLinearClearanceConstraintData_SetMotor(Native, nativeMotor);
        }
    }

    public unsafe void SetMotorEnabled(HkConstraint constraint, [MarshalAs(UnmanagedType.U1)] bool enabled)
    {
        // constraint must be non-null, because its m_referencedObject is read without a check.
        Module1.setMotorEnabled(Native, (global::hkpConstraintInstance*)constraint.m_referencedObject, enabled);
    }
}
