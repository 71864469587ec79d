/*
 * An opaque 16-byte native value in the global namespace, guarded as UnsafeValueType.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 16), UnsafeValueType]
    internal struct hkVector4f
    {
        long _dummy0;
    }
