/*
 * Fixes a 64-byte native layout and two nested 24-byte layouts. Every field is private, so managed
 * code can only pass these blocks around whole.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Havok
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 64)]
    internal struct hkSocket
    {
        long _dummy0;
        [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 24)]
        internal struct ReaderAdapter
        {
            long _dummy0;
        }
        [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 24)]
        internal struct WriterAdapter
        {
            long _dummy0;
        }
    }
}
