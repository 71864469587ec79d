// Stand-in for the C++/CLI runtime glue that Module1.ModuleRuntime.cs calls (outside code): the module's
// language-support block, its lock object and its on-exit lists, in their plainest working form.
using System;
using System.Runtime.InteropServices;

namespace CrtImplementationDetails
{
    /// <summary>
    /// The module's language-support block; its first word is the handle slot of Module1.AllocateHandleSlot.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct LanguageSupport
    {
        private long alignmentMember;
    }

    /// <summary>
    /// A type of this module, for its module handle.
    /// </summary>
    internal static class ThisModule
    {
    }
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct NativeModulePointer
{
    private long alignmentMember;
}

internal unsafe partial class Module1
{
    internal static int InitializationCount;
    internal static int ThreadIndex;
    internal static void* ThreadData;
    internal static delegate*<void>* _onexitbegin_m;
    internal static delegate*<void>* _onexitend_m;
    internal static ulong _exit_list_size_m;
    internal static delegate*<void>* __onexitbegin_app_domain;
    internal static delegate*<void>* __onexitend_app_domain;
    internal static ulong __exit_list_size_app_domain;

    /// <summary>
    /// Sets up both on-exit lists.
    /// </summary>
    internal static void InitializeLanguageSupport(CrtImplementationDetails.LanguageSupport* languageSupport)
    {
        _initatexit_m();
        _initatexit_app_domain();
    }

    /// <summary>
    /// Undoes the load's count after a failed initialization.
    /// </summary>
    internal static void HandleUnloadFailure(CrtImplementationDetails.LanguageSupport* languageSupport, object exception)
    {
        System.Threading.Interlocked.Decrement(ref InitializationCount);
    }

    internal static void ThrowModuleLoadExceptionWithInner(string message, Exception inner)
    {
        throw new TypeLoadException(message, inner);
    }

    /// <summary>
    /// Stores a strong handle to value in ThreadData.
    /// </summary>
    internal static void SetStoredHandle(object value)
    {
        ThreadData = (void*)GCHandle.ToIntPtr(GCHandle.Alloc(value));
    }

    internal static object GetLockObject()
    {
        return ThreadData == null ? null : GCHandle.FromIntPtr((IntPtr)ThreadData).Target;
    }

    internal static void ReleaseLockObject()
    {
        if (ThreadData != null)
        {
            GCHandle.FromIntPtr((IntPtr)ThreadData).Free();
            ThreadData = null;
        }
    }

    /// <summary>
    /// No pointer encoding on this platform: the pointer is kept as it is.
    /// </summary>
    internal static void* EncodePointer(void* pointer)
    {
        return pointer;
    }
}
