/*
 * An opaque 176-byte native value; only its Size gives it more than eight bytes.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Havok
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 176), UnsafeValueType]
    internal struct hkdCompoundBreakableShape
    {
        long _dummy0;
    }
}
