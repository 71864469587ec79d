/*
 * Wraps one native key-frame info block: the constructor allocates and constructs it, and Dispose
 * frees it. Position reads and writes the vector stored at the very start of that block. Native is
 * the only state, and it is null after Dispose, so Position must not be used then.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using VRageMath;

namespace Havok;

public class HkKeyFrameInfo : IDisposable
{
	internal unsafe global::hkpKeyFrameUtility.KeyFrameInfo* Native;

	[SpecialName]
    internal static unsafe global::hkpKeyFrameUtility.KeyFrameInfo* op_Implicit(HkKeyFrameInfo info)
    {
        return info.Native;
    }

	public unsafe HkKeyFrameInfo()
    {
		global::hkpKeyFrameUtility.KeyFrameInfo* memory = (global::hkpKeyFrameUtility.KeyFrameInfo*)Module1.hkpKeyFrameUtility_KeyFrameInfo_New(64uL);
		bool constructed = false;
		global::hkpKeyFrameUtility.KeyFrameInfo* info;
		try
		{
			// If the allocation fails, the native constructor is skipped and Native is left null.
			info = ((memory == null) ? null : Module1.hkpKeyFrameUtility_KeyFrameInfo_Ctor(memory));
			constructed = true;
		}
		finally
		{
			// If the native constructor throws, the raw block is deleted with the size it was
			// allocated with (64) before the exception propagates.
			if (!constructed)
			{
				Module1.hkpKeyFrameUtility_KeyFrameInfo_Delete(memory, 64uL);
			}
		}
		Native = info;
	}

	private unsafe void Destroy()
	{
		// Native is nulled once the block is freed, so a second Dispose does nothing.
		if (Native != null)
		{
			Module1.hkpKeyFrameUtility_KeyFrameInfo_Delete(Native, 64uL);
			Native = null;
		}
	}

	public unsafe Vector4 Position
    {
        get
        {
            return new HkVector4Wrapper((global::hkVector4f*)Native);
        }
        set
        {
            // Writes straight into the native block, so native code holding the same pointer sees
            // the new position.
            Module1.hkVector4f_Set(ref value, (global::hkVector4f*)Native);
        }
    }

	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			Destroy();
		}
	}

	public void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
	}
}
