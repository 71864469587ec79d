/*
 * Reserves 24 opaque bytes for a native struct. The nested ValueUnion has explicit layout, one int
 * at offset 0 and Size 4, and adds nothing to the outer 24.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Havok
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 24)]
    internal struct hkSimpleValueProperty
    {
        long _dummy0;
        [NativeCppClass, StructLayout(LayoutKind.Explicit, Size = 4)]
        internal struct ValueUnion
        {
            [FieldOffset(0)]
            int _dummy0;
        }
    }
}
