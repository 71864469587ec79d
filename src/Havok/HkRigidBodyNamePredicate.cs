/*
 * Matches a rigid body whose native object name equals the stored name, using the
 * culture-sensitive, case-sensitive string.Compare.
 */
using System.Runtime.InteropServices;

namespace Havok;

internal struct HkRigidBodyNamePredicate
{
	private string bodyName;

	public HkRigidBodyNamePredicate(string name)
	{
        bodyName = name;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public bool IsRigidBody(HkRigidBody hkbody)
	{
		return string.Compare(hkbody.GetNativeObjectName(), bodyName) == 0;
    }
}
