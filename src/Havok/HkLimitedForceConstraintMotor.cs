/*
 * Intermediate motor wrapper that passes a native limited-force motor pointer to the base
 * constructor and exposes it under its own pointer type.
 */
namespace Havok
{
    public unsafe class HkLimitedForceConstraintMotor : HkConstraintMotor
    {
        public hkpLimitedForceConstraintMotor* Native
        {
            get
            {
                return (hkpLimitedForceConstraintMotor*)m_referencedObject;
            }
        }

        public HkLimitedForceConstraintMotor( hkpLimitedForceConstraintMotor* motor )
            : base( (hkpConstraintMotor*)motor )
        {
        }
    }
}
