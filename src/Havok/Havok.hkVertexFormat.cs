/*
 * An opaque 260-byte native value; its int keeps 4-byte alignment, so the size stays exactly 260
 * with no rounding up.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Havok
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 260), UnsafeValueType]
    internal struct hkVertexFormat
    {
        int _dummy0;
    }
}
