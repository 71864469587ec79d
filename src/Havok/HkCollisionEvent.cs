/*
 * Wraps a native collision event pointer. Source reinterprets its first int as CallbackSource (0
 * FirstBody, 1 SecondBody, 2 World), and BodyA and BodyB request bodies by those values.
 */
using VRageMath;

namespace Havok;

public partial struct HkCollisionEvent
{
    public unsafe hkpCollisionEvent* m_native;

    public unsafe HkCollisionEvent(hkpCollisionEvent* native)
    {
        m_native = native;
    }

    public enum CallbackSource
    {
        FirstBody,
        SecondBody,
        World
    }

    public unsafe CallbackSource Source => (CallbackSource)(*(int*)m_native);
    public HkRigidBody BodyA => GetRigidBody(CallbackSource.FirstBody);
    public HkRigidBody BodyB => GetRigidBody(CallbackSource.SecondBody);
}
