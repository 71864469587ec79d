/*
 * An opaque 16-byte native value, marked UnsafeValueType and aligned by a long, with no readable
 * members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Havok
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 16), UnsafeValueType]
    internal struct hkVector4fComparison
    {
        long _dummy0;
    }
}
