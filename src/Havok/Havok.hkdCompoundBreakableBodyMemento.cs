/*
 * An opaque 128-byte native value, 8-byte aligned and marked UnsafeValueType for overrun guards.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Havok
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 128), UnsafeValueType]
    internal struct hkdCompoundBreakableBodyMemento
    {
        long _dummy0;
    }
}
