/*
 * An opaque 32-byte native value; only its first 8 bytes form a named field.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Havok
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 32), UnsafeValueType]
    internal struct hkVector4dComparison
    {
        long _dummy0;
    }
}
