/*
 * An opaque 8-byte value: one 4-byte float followed by 4 padding bytes.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Havok
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct hkVector2f
    {
        float _dummy0;
    }
}
