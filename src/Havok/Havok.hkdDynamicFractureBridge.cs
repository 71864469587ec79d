/*
 * An opaque 16-byte native struct: one private long plus padding out to Size.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Havok
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct hkdDynamicFractureBridge
    {
        long _dummy0;
    }
}
