/*
 * An opaque 304-byte native value, aligned by a long and flagged UnsafeValueType for overrun
 * guards.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Havok
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 304), UnsafeValueType]
    internal struct hkdContactImpulseLimitBreachedEvent
    {
        long _dummy0;
    }
}
