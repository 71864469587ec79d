/*
 * Fixes a 32-byte native layout plus a public nested 32-byte Mount layout. Mount's size is
 * separate from the outer 32 bytes, not part of them.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Havok
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 32)]
    internal struct hkUnionFileSystem
    {
        long _dummy0;
        [CLSCompliant(false), NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 32)]
        public struct Mount
        {
            long _dummy0;
        }
    }
}
