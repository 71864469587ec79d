/*
 * An opaque 64-byte native value, declared in the global namespace rather than in Havok.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 64), UnsafeValueType]
    internal struct hkTransformf
    {
        long _dummy0;
    }
