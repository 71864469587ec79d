/*
 * An opaque 240-byte native value; the bytes past the first eight have no named field.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Havok
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 240), UnsafeValueType]
    internal struct hkdDestructionDemoConfig
    {
        long _dummy0;
    }
}
