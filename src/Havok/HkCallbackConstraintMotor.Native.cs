using System.Runtime.InteropServices;

namespace Havok
{
    public unsafe partial class HkCallbackConstraintMotor
    {
        /// <summary>
        /// The engine motor calls OnCallback through m_delegate, which this wrapper keeps alive.
        /// </summary>
        private static hkpCallbackConstraintMotor* create(HkCallbackConstraintMotor motor, hkpCallbackConstraintMotor.CallbackType callbackType)
        {
            motor.m_delegate = motor.OnCallback;
            return Module1.hkpCallbackConstraintMotor_new(callbackType, Marshal.GetFunctionPointerForDelegate(motor.m_delegate));
        }
    }
}
