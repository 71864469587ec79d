/*
 * Runs module start-up while keeping a failure message in a GCHandle slot, and manages a counted
 * lock object plus exit-list setup. EnterLockScope and ExitLockScope work as a pair: the first
 * Enter creates the lock object, and the Exit that brings ThreadIndex back to zero releases it.
 * Each EnsureLockObject call raises that count, and LeaveLockScope lowers it.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

internal partial class Module1
{
	/// <summary>
	/// The failure message goes into the handle slot before any setup step, so both catch blocks
	/// can always rethrow with it. The slot at languageSupport must already hold a handle from
	/// AllocateHandleSlot.
	/// </summary>
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	internal unsafe static void InitializeNativeModule(CrtImplementationDetails.LanguageSupport* languageSupport)
	{
		// Set only after the count is taken, so the catch blocks undo start-up through
		// HandleUnloadFailure only when the increment happened.
		bool counted = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			SetHandleMessage((NativeModulePointer*)languageSupport, "The C++ module failed to load.\n");

			RuntimeHelpers.PrepareConstrainedRegions();
			// The empty try with the work in finally keeps the increment and the flag together,
			// because a thread abort cannot interrupt a finally block in a constrained region.
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref Module1.InitializationCount);
				counted = true;
			}
			InitializeLanguageSupport(languageSupport);
		}
		catch (Exception obj)
		{
			if (counted)
			{
				HandleUnloadFailure(languageSupport, obj);
			}
			ThrowModuleLoadExceptionWithInner(GetHandleMessage((NativeModulePointer*)languageSupport), obj);
		}
		catch
		{
			if (counted)
			{
				HandleUnloadFailure(languageSupport, null);
			}
			ThrowModuleLoadExceptionWithInner(GetHandleMessage((NativeModulePointer*)languageSupport), null);
		}
	}

	/// <summary>
	/// Writes a new GCHandle with no target into the first 8 bytes at slot. FreeHandleSlot must
	/// release it.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static NativeModulePointer* AllocateHandleSlot(NativeModulePointer* slot)
	{
		// A handle with a null target only reserves the slot; SetHandleMessage fills it later.
		IntPtr handle = (IntPtr)GCHandle.Alloc(null);
		*(long*)slot = handle.ToInt64();
		return slot;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeHandleSlot(NativeModulePointer* slot)
	{
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)slot));
		handle.Free();
		*(long*)slot = 0L;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static NativeModulePointer* SetHandleMessage(NativeModulePointer* slot, string message)
	{
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)slot));
		handle.Target = message;
		return slot;
	}

	[SecuritySafeCritical]
	internal unsafe static string GetHandleMessage(NativeModulePointer* slot)
	{
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)slot));
		// The cast throws InvalidCastException if the target is not a string, and returns null
		// while the target is still unset.
		return (string)handle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static ValueType GetStoredValue()
	{
		if (ThreadData != null)
		{
			IntPtr value = new IntPtr(ThreadData);
			return (ValueType)GCHandle.FromIntPtr(value);
		}
		return null;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void StoreValue(object value)
	{
		ThreadData = null;
		SetStoredHandle(value);
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsLockObjectSet()
	{
		return GetLockObject() != null;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void EnterLockScope()
	{
		// Only the first entry creates the lock object and resets ThreadIndex to 0, so it leaves
		// the count at 1. For example, two Enters give 2, and two Exits bring it back to 0 and
		// release the object.
		if (!IsLockObjectSet())
		{
			StoreValue(new object());
			ThreadIndex = 0;
		}
		ThreadIndex = ThreadIndex + 1;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void ExitLockScope()
	{
		ThreadIndex = ThreadIndex - 1;
		if (ThreadIndex == 0)
		{
			ReleaseLockObject();
		}
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void EnterMonitor()
	{
		Monitor.Enter(GetLockObject());
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void ExitMonitor()
	{
		Monitor.Exit(GetLockObject());
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TryEnterMonitor()
	{
		// Returns false and takes no lock when no lock object exists; TryExitMonitor applies the
		// same check before exiting.
		bool result = false;
		if (IsLockObjectSet())
		{
			EnterMonitor();
			result = true;
		}
		return result;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TryExitMonitor()
	{
		bool result = false;
		if (IsLockObjectSet())
		{
			ExitMonitor();
			result = true;
		}
		return result;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool EnsureLockObject()
	{
		EnterLockScope();
		return IsLockObjectSet();
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void LeaveLockScope()
	{
		ExitLockScope();
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_m()
	{
		int result = 0;
		if (EnsureLockObject())
		{
			// 256 bytes are allocated while the size field is set to 32. Begin and end start
			// equal, so the list starts empty, and both are stored encoded.
			IntPtr list = Marshal.AllocHGlobal(256);
			_onexitbegin_m = (delegate*<void>*)EncodePointer(list.ToPointer());
			_onexitend_m = _onexitbegin_m;
			_exit_list_size_m = 32uL;
			result = 1;
		}
		return result;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_app_domain()
	{
		if (EnsureLockObject())
		{
			IntPtr list = Marshal.AllocHGlobal(256);
			__onexitbegin_app_domain = (delegate*<void>*)EncodePointer(list.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32uL;
		}
		// Unlike _initatexit_m, this returns 1 even when EnsureLockObject fails and nothing is
		// allocated.
		return 1;
	}

	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
	{
		ModuleHandle moduleHandle = GetThisModuleHandle();
		// The function-pointer value is not called. It is reinterpreted as a metadata token,
		// resolved against this module, and replaced by the method's real entry point.
		RuntimeMethodHandle runtimeMethodHandle = moduleHandle.ResolveMethodHandle((int)(long)methodToken);
		IntPtr functionPointer = runtimeMethodHandle.GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}
}
