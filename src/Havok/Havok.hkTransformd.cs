/*
 * An opaque 128-byte native value, marked UnsafeValueType so the runtime adds overrun checks.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Havok
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 128), UnsafeValueType]
    internal struct hkTransformd
    {
        long _dummy0;
    }
}
