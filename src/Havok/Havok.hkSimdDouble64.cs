/*
 * Gives a native value a fixed 16-byte footprint with 8-byte alignment, and UnsafeValueType asks
 * the runtime to guard it against buffer overruns.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Havok
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 16), UnsafeValueType]
    internal struct hkSimdDouble64
    {
        long _dummy0;
    }
}
