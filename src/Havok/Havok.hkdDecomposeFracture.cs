/*
 * An opaque 56-byte native struct, 8-byte aligned by a private long.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Havok
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 56)]
    internal struct hkdDecomposeFracture
    {
        long _dummy0;
    }
}
