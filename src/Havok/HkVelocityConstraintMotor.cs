/*
 * Creates a new native velocity constraint motor and hands its pointer up through the
 * limited-force base, which stores it.
 */
namespace Havok
{
    public unsafe class HkVelocityConstraintMotor : HkLimitedForceConstraintMotor
    {
        public hkpVelocityConstraintMotor* Native
        {
            get
            {
                return (hkpVelocityConstraintMotor*)m_referencedObject;
            }
        }

        public HkVelocityConstraintMotor()
            : base( Module1.hkpVelocityConstraintMotor_new() )
        {
        }
    }
}
