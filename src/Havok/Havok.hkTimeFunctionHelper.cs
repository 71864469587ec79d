/*
 * An opaque 8-byte native struct; its one long occupies all of it.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Havok
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct hkTimeFunctionHelper
    {
        long _dummy0;
    }
}
