/*
 * An opaque 112-byte native value; UnsafeValueType requests runtime overrun guards.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Havok
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 112), UnsafeValueType]
    internal struct hkdDeformableBreakableBodyMemento
    {
        long _dummy0;
    }
}
