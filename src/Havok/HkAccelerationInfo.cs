/*
 * Owns one native acceleration-info block for the whole life of the object. The constructor
 * allocates and constructs the block, LinearPositionFactor reads and writes the vector at its
 * start, and Dispose deletes it. Native is the only state, so LinearPositionFactor must not be
 * used once Dispose has set Native to null.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using VRageMath;

namespace Havok;

public class HkAccelerationInfo : IDisposable
{
	internal unsafe global::hkpKeyFrameUtility.AccelerationInfo* Native;

	[SpecialName]
    internal static unsafe global::hkpKeyFrameUtility.AccelerationInfo* op_Implicit(HkAccelerationInfo info)
    {
        return info.Native;
    }

	public unsafe HkAccelerationInfo()
	{
		global::hkpKeyFrameUtility.AccelerationInfo* memory = (global::hkpKeyFrameUtility.AccelerationInfo*)Module1.hkpKeyFrameUtility_AccelerationInfo_New(80uL);
		bool constructed = false;
		global::hkpKeyFrameUtility.AccelerationInfo* info;
		try
		{
			// If the allocation returns null, the native constructor is skipped and Native is left
			// null.
			info = ((memory == null) ? null : Module1.hkpKeyFrameUtility_AccelerationInfo_Ctor(memory));
			constructed = true;
		}
		finally
		{
			// If the native constructor throws, constructed stays false and the raw block is
			// deleted with the same size it was allocated with (80) before the exception leaves.
			if (!constructed)
			{
				Module1.hkpKeyFrameUtility_AccelerationInfo_Delete(memory, 80uL);
			}
		}
		Native = info;
	}

	private unsafe void Destroy()
	{
		// Native is nulled once the block is freed, so a second Dispose does nothing.
		if (Native != null)
		{
			Module1.hkpKeyFrameUtility_AccelerationInfo_Delete(Native, 80uL);
			Native = null;
		}
	}

	public unsafe Vector4 LinearPositionFactor
    {
        get
        {
            // Native is cast to the vector type, so the value read is the one stored at offset
            // zero of the block.
            return new HkVector4Wrapper((global::hkVector4f*)Native);
        }
        set
        {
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
