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
		// Allocates 64 bytes and constructs in place.
		global::hkpKeyFrameUtility.KeyFrameInfo* ptr = (global::hkpKeyFrameUtility.KeyFrameInfo*)(void*)Module1.hkpKeyFrameUtility_KeyFrameInfo_New(64uL);
		bool constructed = false;
		global::hkpKeyFrameUtility.KeyFrameInfo* value;
		try
		{
			value = ((ptr == null) ? null : Module1.hkpKeyFrameUtility_KeyFrameInfo_Ctor(ptr));
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				Module1.hkpKeyFrameUtility_KeyFrameInfo_Delete((void*)ptr, 64uL);
			}
		}
		Native = value;
	}

	private unsafe void Destroy()
	{
		// Native is nulled once the block is freed, so a second Dispose does nothing.
		if (Native != null)
		{
			Module1.hkpKeyFrameUtility_KeyFrameInfo_Delete((void*)Native, 64uL);
			Native = null;
		}
	}

	public unsafe Vector4 Position
    {
        get
        {
            HkVector4Wrapper hkVector4Wrapper = new HkVector4Wrapper((global::hkVector4f*)(void*)Native);
            HkVector4Wrapper arg = hkVector4Wrapper;
            return arg;
        }
        set
        {
            // Writes all four components into the native vector at the start of the block.
            Module1.hkVector4f_Set(ref value, (global::hkVector4f*)(void*)Native);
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
