/*
 * An opaque 16-byte native value; because its field is an int, it has only 4-byte alignment.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Havok
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 16), UnsafeValueType]
    internal struct hkUuid
    {
        int _dummy0;
    }
}
