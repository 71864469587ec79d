/*
 * Creates a native point-to-path constraint data object by allocating a block and constructing it
 * in place, then stores it in the base class's referenced-object pointer. Callers choose how
 * orientation is constrained with SetOrientationType.
 */
namespace Havok;

public class HkPointToPathConstraintData : HkConstraintData
{
	public enum Orientation
	{
		/// <summary>
		/// The values start at 1 and SetOrientationType casts them directly to the native
		/// orientation type, so the numbering must keep matching it.
		/// </summary>
		CONSTRAIN_ORIENTATION_NONE = 1,
		CONSTRAIN_ORIENTATION_ALLOW_SPIN,
		CONSTRAIN_ORIENTATION_TO_PATH
	}

	/// <summary>
	/// Never assigned.
	/// </summary>
	private HkConstraintMotor m_motor;

    public unsafe HkPointToPathConstraintData()
    {
        m_referencedObject = (hkReferencedObject*)Module1.hkpPointToPathConstraintData_Ctor((global::hkpPointToPathConstraintData*)Module1.AllocateMemory(208uL));
    }

    internal unsafe global::hkpPointToPathConstraintData* Native => (global::hkpPointToPathConstraintData*)m_referencedObject;

    public unsafe void SetOrientationType(Orientation orientation)
    {
    	Module1.hkpPointToPathConstraintData_SetOrientationType(Native, (global::hkpPointToPathConstraintData.OrientationConstraintType)orientation);
    }
}
