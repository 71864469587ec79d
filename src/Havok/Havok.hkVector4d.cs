/*
 * An opaque 32-byte native value, 8-byte aligned, with runtime overrun guarding requested.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Havok
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 32), UnsafeValueType]
    internal struct hkVector4d
    {
        long _dummy0;
    }
}
