/*
 * Fixes a 32-byte native layout and a nested 64-byte Connection. The nested layout can be twice
 * the outer size because nesting embeds nothing.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Havok
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 32)]
    internal struct hkdBreakableShapeFixedConnectivity
    {
        long _dummy0;
        [CLSCompliant(false), NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 64), UnsafeValueType]
        public struct Connection
        {
            long _dummy0;
        }
    }
}
