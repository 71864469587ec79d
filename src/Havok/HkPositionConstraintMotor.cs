/*
 * Creates a new native position constraint motor and hands its pointer up through the
 * limited-force base, which stores it.
 */
namespace Havok
{
    public unsafe class HkPositionConstraintMotor : HkLimitedForceConstraintMotor
    {
        public hkpPositionConstraintMotor* Native
        {
            get
            {
                return (hkpPositionConstraintMotor*)m_referencedObject;
            }
        }

        public HkPositionConstraintMotor()
            : base( Module1.hkpPositionConstraintMotor_new() )
        {
        }
    }
}
