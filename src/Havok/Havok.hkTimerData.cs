/*
 * An opaque 16-byte native struct: one 8-byte long plus 8 padding bytes.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Havok
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct hkTimerData
    {
        long _dummy0;
    }
}
