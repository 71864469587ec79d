/*
 * An opaque 16-byte native struct; its single long aligns it, and Size pads it out to 16 bytes.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Havok
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct hkSimpleProperty
    {
        long _dummy0;
    }
}
