/*
 * A constraint motor whose native object calls back into managed code. The constructors pass null
 * to the base and then store the native motor returned by create, with Position as the default
 * callback type. On each native call, OnCallback wraps the raw input and output pointers in
 * HkConstraintMotorInput and HkConstraintMotorOutput and raises OnMotorCallback. Handlers can then
 * read the input and set values such as the target position.
 */
using Havok;

namespace Havok
{
    public unsafe partial class HkCallbackConstraintMotor : HkConstraintMotor
    {
        private CallbackDelegate m_delegate;

        public hkpCallbackConstraintMotor* Native
        {
            get
            {
                return (hkpCallbackConstraintMotor*)m_referencedObject;
            }
        }

        public event MotorCallback OnMotorCallback;
        protected void raise_OnMotorCallback( HkCallbackConstraintMotor motor, HkConstraintMotorInput input, HkConstraintMotorOutput output )
        {
            // Copying the event into a local first means an unsubscribe between the null check and
            // the call cannot cause a null invocation.
            MotorCallback handler = OnMotorCallback;
            if( handler != null ) {
                handler( motor, input, output );
            }
        }

        public HkCallbackConstraintMotor()
            : base( null )
        {
            m_referencedObject = (hkReferencedObject*)create( this, hkpCallbackConstraintMotor.CallbackType.Position );
        }

        public HkCallbackConstraintMotor( int callbackType )
            : base( null )
        {
            // The int is cast to the native enum without checking that it names a defined callback
            // type.
            m_referencedObject = (hkReferencedObject*)create( this, (hkpCallbackConstraintMotor.CallbackType)callbackType );
        }

        private unsafe delegate void CallbackDelegate(
            hkpCallbackConstraintMotor* motor, hkpConstraintMotorInput* input, hkpConstraintMotorOutput* output );

        private void OnCallback( hkpCallbackConstraintMotor* motor, hkpConstraintMotorInput* input, hkpConstraintMotorOutput* output )
        {
            // The structs only carry the native pointers, so they are valid only for the duration
            // of this callback.
            HkConstraintMotorInput inp;
            inp.m_native = input;
            HkConstraintMotorOutput outp;
            outp.m_native = output;
            
            MotorCallback handler = OnMotorCallback;
            if( handler != null ) {
                handler( this, inp, outp );
            }
        }
    }
}
