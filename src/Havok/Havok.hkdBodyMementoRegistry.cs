/*
 * Fixes a 32-byte native layout and a public 16-byte nested BodyInfo layout. The nesting only
 * scopes the name and adds no bytes.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Havok
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 32)]
    internal struct hkdBodyMementoRegistry
    {
        long _dummy0;
        [CLSCompliant(false), NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 16)]
        public struct BodyInfo
        {
            long _dummy0;
        }
    }
}
