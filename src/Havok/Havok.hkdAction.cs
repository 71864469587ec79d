/*
 * Fixes a 24-byte native layout and two public nested ones: a 176-byte input marked
 * UnsafeValueType and a 56-byte event. The outer 24 bytes contain neither nested type.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Havok
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 24), UnsafeValueType]
    internal struct hkdAction
    {
        long _dummy0;
        [CLSCompliant(false), NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 176), UnsafeValueType]
        public struct FilterPipelineInput
        {
            long _dummy0;
        }
        [CLSCompliant(false), NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 56)]
        public struct ReplaceEvent
        {
            long _dummy0;
        }
    }
}
