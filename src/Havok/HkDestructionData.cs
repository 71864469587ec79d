/*
 * Pairs a native destruction-data pointer, which may be null, with managed lists of breakable
 * shapes and fractures. The parameterless constructor starts with no native object, and the
 * internal constructor adopts a pointer it is given. Dispose(true) disposes and empties the
 * breakable shapes and deletes the native object. The finalizer path only reaches FinalizeNative,
 * which has an empty body.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Havok;

public class HkDestructionData : IDisposable
{
	private unsafe global::hkdAssetProcessingUtil.DestructionData* m_native;

	public List<HkdBreakableShape> BreakableShapes;

	public List<HkdFracture> Fractures;

	internal unsafe global::hkdAssetProcessingUtil.DestructionData* Native => m_native;

    public unsafe HkDestructionData()
    {
		m_native = null;
		BreakableShapes = new List<HkdBreakableShape>();
		Fractures = new List<HkdFracture>();
    }

	internal unsafe HkDestructionData(global::hkdAssetProcessingUtil.DestructionData* native)
	{
		m_native = native;
		BreakableShapes = new List<HkdBreakableShape>();
		Fractures = new List<HkdFracture>();
    }

	private unsafe void Destroy()
	{
        for (int i = 0; i < BreakableShapes.Count; i++)
        {
            (BreakableShapes[i] as IDisposable)?.Dispose();
        }
        BreakableShapes.Clear();
        global::hkdAssetProcessingUtil.DestructionData* ptr = m_native;
        if (ptr != null)
        {
            // Setting m_native to null after the delete makes a second Dispose skip it. The
            // Fractures list is not touched here.
            Module1.hkdAssetProcessingUtil_DestructionData_Delete(ptr, 1u);
            m_native = null;
        }
    }

	private void FinalizeNative()
	{
	}

	~HkDestructionData()
	{
		Dispose(disposing: false);
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
        if (disposing)
        {
            Destroy();
        }
        else
        {
            FinalizeNative();
        }
    }

    public void Dispose()
    {
        Dispose(disposing: true);
        System.GC.SuppressFinalize(this);
    }
}
