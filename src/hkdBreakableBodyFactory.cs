/*
 * Fixes a 24-byte native layout in the global namespace and a 96-byte nested CreateBodyInput
 * guarded as UnsafeValueType; the nesting adds no bytes.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 24)]
    internal struct hkdBreakableBodyFactory
    {
        long _dummy0;
        [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 96), CLSCompliant(false), UnsafeValueType]
        public struct CreateBodyInput
        {
            long _dummy0;
        }
    }
