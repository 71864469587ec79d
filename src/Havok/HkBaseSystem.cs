/*
 * Keeps per-thread identity flags in ThreadStatic fields and builds a version string from
 * constants. initThreadInfo and freeThreadInfo touch only the calling thread's copies, so a thread
 * where neither ran reads null and false.
 */
using System;

namespace Havok;

public static partial class HkBaseSystem
{
    [ThreadStatic]
    static string m_ThreadName;
    [ThreadStatic]
    static bool m_IsMainThread;
    [ThreadStatic]
    static bool m_IsThreadInitialized;
    
    internal static Action<string> Log;

    static void initThreadInfo(bool isMain, string threadName)
    {
        m_IsMainThread = isMain;
        m_IsThreadInitialized = true;
        m_ThreadName = threadName;
    }

    static void freeThreadInfo()
    {
        m_ThreadName = string.Empty;
        m_IsThreadInitialized = false;
        m_IsMainThread = false;
    }

    public static void Init(Action<string> log) 
    {
        Init(5 * 1024 * 1024, log);
    }

    public static string ThreadName => m_ThreadName;
    public static bool IsMainThread => m_IsMainThread;
    public static bool IsThreadInitialized => m_IsThreadInitialized;

    public static string GetVersionInfo()
    {
        const int wci_version =  0;
        const int wci_sdkDateBuilt = 1700;

        int build = wci_version;
        string platform = "";
        string sdk = "";
        string sdkType = "[S]";

        string configuration = "Release";
        // The indexes reorder the arguments: configuration, then build in parentheses, then the
        // date constant, then platform, sdk and sdkType with no separator, giving "Release(0),
        // 1700, " followed by those three.
        return string.Format("{1}({0}), {2}, {3}{4}{5}", build, configuration, wci_sdkDateBuilt, platform, sdk, sdkType);
    }
}
