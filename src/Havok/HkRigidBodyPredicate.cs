/*
 * Matches a rigid body by identity: it is true only when the body's native object is exactly the
 * pointer given at construction, compared as addresses.
 */
using System.Runtime.InteropServices;

namespace Havok;

internal struct HkRigidBodyPredicate
{
	private unsafe global::hkpRigidBody* m_searchedBody;

    public unsafe HkRigidBodyPredicate(global::hkpRigidBody* searchedBody)
    {
        m_searchedBody = searchedBody;
    }

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool HasRigidBody(HkRigidBody hkBody)
	{
        return (nint)hkBody.GetNativeObject() == (nint)m_searchedBody;
    }
}
