/*
 * An opaque 16-byte native block; its private long sets 8-byte alignment.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Havok
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct hkStreamReader
    {
        long _dummy0;
    }
}
