/*
 * An opaque 16-byte native struct with a private long that gives it 8-byte alignment.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Havok
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct hkVectorNd
    {
        long _dummy0;
    }
}
