/*
 * A value-type handle over a native linear parametric curve that does nothing but reference
 * counting: adding a reference, removing one, and reading the count, all through the pointer cast
 * to the referenced-object type. Every copy of the struct shares the same pointer.
 */
namespace Havok;

public struct HkLinearParametricCurve
{
	internal unsafe global::hkpLinearParametricCurve* Native;

	public unsafe void AddReference()
    {
    	Module1.IncrementReference((hkReferencedObject*)Native);
    }

    public unsafe void RemoveReference()
    {
    	Module1.RemoveReference((hkReferencedObject*)Native);
    }

    public unsafe int ReferenceCount
    {
        get
        {
    		return Module1.GetReferenceCount((hkReferencedObject*)Native);
        }
    }
}
