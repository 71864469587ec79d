/*
 * An opaque 32-byte native value; Size, not its single long, sets the footprint.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Havok
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 32), UnsafeValueType]
    internal struct hkVector8f
    {
        long _dummy0;
    }
}
