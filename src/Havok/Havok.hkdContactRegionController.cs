/*
 * An opaque 72-byte native struct, 8-byte aligned through its only field, a private long.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Havok
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 72)]
    internal struct hkdContactRegionController
    {
        long _dummy0;
    }
}
