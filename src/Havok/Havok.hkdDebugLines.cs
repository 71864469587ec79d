/*
 * Fixes a 48-byte native layout with two public nested ones, a 48-byte DebugLine and a 32-byte
 * DebugText, both marked UnsafeValueType. The outer block does not embed them.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Havok
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 48)]
    internal struct hkdDebugLines
    {
        long _dummy0;
        [CLSCompliant(false), NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 48), UnsafeValueType]
        public struct DebugLine
        {
            long _dummy0;
        }
        [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 32), CLSCompliant(false), UnsafeValueType]
        public struct DebugText
        {
            long _dummy0;
        }
    }
}
