/*
 * An opaque 8-byte native struct, filled entirely by its one long.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Havok
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct hkdBreakableBodyListener
    {
        long _dummy0;
    }
}
