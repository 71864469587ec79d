/*
 * An opaque 96-byte native value; UnsafeValueType requests runtime overrun guarding.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Havok
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 96), UnsafeValueType]
    internal struct hkdBreakableBodyMemento
    {
        long _dummy0;
    }
}
