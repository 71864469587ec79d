/*
 * An opaque 160-byte native value; UnsafeValueType asks the runtime for buffer-overrun guards.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Havok
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 160), UnsafeValueType]
    internal struct hkSweptTransformd
    {
        long _dummy0;
    }
}
