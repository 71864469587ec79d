/*
 * An opaque 8-byte native struct whose one private long fills its whole size exactly.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Havok
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct hkSimplePropertyValue
    {
        long _dummy0;
    }
}
