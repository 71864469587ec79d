/*
 * An opaque 160-byte native block, aligned to 8 bytes by its one private long.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Havok
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 160)]
    internal struct hkStackTracerWin32Data
    {
        long _dummy0;
    }
}
