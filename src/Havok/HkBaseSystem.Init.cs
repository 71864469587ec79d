using System;
using System.Runtime.InteropServices;

namespace Havok;

public static partial class HkBaseSystem
{
    private unsafe delegate void ErrorReportFunction(sbyte* msg, void* userContext);

    /// <summary>
    /// Kept alive for as long as the engine may report errors through it.
    /// </summary>
    private static unsafe readonly ErrorReportFunction s_errorReport = Module1.errorReport;

    /// <summary>
    /// Starts the engine with Module1.errorReport as its error callback, gives the calling thread a
    /// scratch stack of stackSize bytes and records it as the main thread.
    /// </summary>
    public static unsafe void Init(int stackSize, Action<string> log)
    {
        Log = log;
        Module1.hkBaseSystem_init(Marshal.GetFunctionPointerForDelegate(s_errorReport), null);
        Module1.InitStack(stackSize, 16);
        initThreadInfo(true, "Main");
    }
}
