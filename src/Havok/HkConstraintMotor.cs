/*
 * Base wrapper for native constraint motors, plus two struct views over the input and output of a
 * motor callback. The constructor stores the given native pointer as the referenced object; a null
 * pointer is stored as is. The input and output structs cast their native pointer to a float
 * handle and read or write the float through the wrapper on each access.
 */
namespace Havok
{
    public unsafe class HkConstraintMotor : HkReferenceObject
    {
        public hkpConstraintMotor* Native
        {
            get
            {
                return (hkpConstraintMotor*)m_referencedObject;
            }
        }

        public HkConstraintMotor( hkpConstraintMotor* motor )
        {
            var passed = false;
            try {
                // Subclasses pass freshly created native motors through here, so this object
                // becomes their holder.
                m_referencedObject = (hkReferencedObject*)motor;
                passed = true;
            }
            finally {
                if( !passed ) {
                    base.Dispose( true );
                }
            }
        }
    }

    public unsafe struct HkConstraintMotorInput
    {
        internal hkpConstraintMotorInput* m_native;

        internal HkConstraintMotorInput( hkpConstraintMotorInput* input )
        {
            m_native = input;
        }

        public float EffectiveMass
        {
            get
            {
                // Read on every access from the native input, so the value reflects the current
                // callback.
                return StaticWrapper.FloatHandle_getValue( (FloatHandle*)m_native );
            }
        }
    }

    public unsafe struct HkConstraintMotorOutput
    {
        internal hkpConstraintMotorOutput* m_native;

        internal HkConstraintMotorOutput( hkpConstraintMotorOutput* input )
        {
            m_native = input;
        }

        public float TargetPosition
        {
            set
            {
                // Writes straight into the native output rather than into a managed copy.
                StaticWrapper.FloatHandle_setValue( (FloatHandle*)m_native, value );
            }

            get
            {
                return StaticWrapper.FloatHandle_getValue( (FloatHandle*)m_native );
            }
        }
    }
}
