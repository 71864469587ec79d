/*
 * HkdCreateBodyInput allocates and constructs a native create-body input, and its ParentTransform
 * getter converts the transform at the start of that block into a Matrix. HkdBreakableBodyFactory
 * adopts an existing native factory pointer into the base class's referenced-object field and
 * exposes it, typed, as Native.
 */
using VRageMath;

namespace Havok;

public class HkdCreateBodyInput
{
	internal unsafe global::hkdBreakableBodyFactory.CreateBodyInput* Native;

    public unsafe HkdCreateBodyInput()
	{
		// Allocates 96 bytes and constructs in place; nothing frees this block.
		global::hkdBreakableBodyFactory.CreateBodyInput* memory = (global::hkdBreakableBodyFactory.CreateBodyInput*)Module1.hkdBreakableBodyFactory_CreateBodyInput_New(96uL);
		bool constructed = false;
		global::hkdBreakableBodyFactory.CreateBodyInput* input;
		try
		{
			// If the allocation returns null, construction is skipped and Native is left null.
			input = ((memory == null) ? null : Module1.hkdBreakableBodyFactory_CreateBodyInput_Ctor(memory));
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				Module1.hkdBreakableBodyFactory_CreateBodyInput_Delete(memory, 96uL);
			}
		}
		Native = input;
	}

    public unsafe Matrix ParentTransform
    {
        get
        {
            // result starts as the identity matrix, and the native conversion then writes the
            // transform into it by ref.
            Matrix result = Matrix.Identity;
            Module1.hkTransformf_ToMatrix((global::hkTransformf*)Native, ref result);
            return result;
        }
		set
		{
		}
    }
}

public class HkdBreakableBodyFactory : HkReferenceObject
{
    internal unsafe HkdBreakableBodyFactory(global::hkdBreakableBodyFactory* data)
    {
		bool succeeded = false;
		try
		{
			m_referencedObject = (hkReferencedObject*)data;
			succeeded = true;
		}
		finally
		{
			if (!succeeded)
			{
                base.Dispose(true);
            }
		}
	}

    internal unsafe global::hkdBreakableBodyFactory* Native => (global::hkdBreakableBodyFactory*)m_referencedObject;
}
