/*
 * Stores one 64-bit contact user value that can be read as a float, a uint or a pointer. The three
 * fields share offset 0, so each view reinterprets the same bits rather than converting them.
 */
using System;
using System.Runtime.InteropServices;

namespace Havok;

[StructLayout(LayoutKind.Explicit, Pack = 16)]
public struct HkContactUserData
{
    [FieldOffset(0)]
    internal ulong m_data;
    [FieldOffset(0)]
    internal uint m_uint;
    [FieldOffset(0)]
    internal float m_float;

    internal static HkContactUserData FromHavok(ulong havokData)
    {
        var ret = new HkContactUserData();
        ret.m_data = havokData;
        return ret;
    }

    public float AsFloat => m_float;
    public uint AsUint => m_uint;
    public unsafe IntPtr AsPointer => new IntPtr((void*)m_data);

    public static HkContactUserData Float(float data)
    {
        var ret = new HkContactUserData();
        // The struct starts zeroed, so writing only the 4-byte float leaves the other bytes zero;
        // Float(1.0f).AsUint then gives 0x3F800000.
        ret.m_float = data;
        return ret;
    }

    public static HkContactUserData UInt(uint data)
    {
        var ret = new HkContactUserData();
        ret.m_uint = data;
        return ret;
    }

    public static unsafe HkContactUserData IntPtr(IntPtr ptr)
    {
        var ret = new HkContactUserData();
        ret.m_data = (ulong)ptr.ToPointer();
        return ret;
    }
}
