/*
 * An opaque 16-byte native value aligned by a double, with the rest as padding.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Havok
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 16), UnsafeValueType]
    internal struct hkVector2d
    {
        double _dummy0;
    }
}
