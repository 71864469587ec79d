/*
 * An opaque 80-byte native value, guarded as unsafe; the long gives it 8-byte alignment.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Havok
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 80), UnsafeValueType]
    internal struct hkSweptTransformf
    {
        long _dummy0;
    }
}
