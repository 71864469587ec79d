/*
 * An opaque 16-byte native struct; nothing inside it is accessible from managed code.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Havok
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct hkVectorNf
    {
        long _dummy0;
    }
}
