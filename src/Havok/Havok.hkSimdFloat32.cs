/*
 * An opaque 16-byte native value: the long sets 8-byte alignment, and the remaining 8 bytes are
 * padding.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Havok
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 16), UnsafeValueType]
    internal struct hkSimdFloat32
    {
        long _dummy0;
    }
}
