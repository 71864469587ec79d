/*
 * Fixes a 144-byte native layout and five public nested layouts of 32, 80, 32, 32 and 8 bytes. All
 * are opaque because each field is private. Only the 144-byte outer block and the 80-byte
 * Connection carry UnsafeValueType.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Havok
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 144), UnsafeValueType]
    internal struct hkdBreakableShape
    {
        long _dummy0;
        [CLSCompliant(false), NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 32)]
        public struct ActionList
        {
            long _dummy0;
        }
        [CLSCompliant(false), NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 80), UnsafeValueType]
        public struct Connection
        {
            long _dummy0;
        }
        [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 32), CLSCompliant(false)]
        public struct ConnectionList
        {
            long _dummy0;
        }
        [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 32), CLSCompliant(false)]
        public struct ContactArea
        {
            long _dummy0;
        }
        /// <summary>
        /// Size 8 equals its single long, so this layout has no padding.
        /// </summary>
        [CLSCompliant(false), NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
        public struct CreateGraphicsShapesRecursiveConfig
        {
            long _dummy0;
        }
    }
}
