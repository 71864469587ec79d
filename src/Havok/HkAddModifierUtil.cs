/*
 * Forwards a contact point event and both rigid bodies' native pointers to the native add-modifier
 * utility, passing the impulse fraction and maximum acceleration through unchanged.
 */
namespace Havok
{
    public static class HkAddModifierUtil
    {
        public static unsafe void SetImpulseScalingForContact(
            ref HkContactPointEvent evnt,
            HkRigidBody bodyA,
            HkRigidBody bodyB,
            float impulseFraction,
            float maxAcceleration )
        {
            StaticWrapper.hkpAddModifierUtil_setImpulseScalingForContact( evnt.m_native,
                (hkpRigidBody*)bodyA.Native, (hkpRigidBody*)bodyB.Native,
                impulseFraction, maxAcceleration );
        }
    }
}
