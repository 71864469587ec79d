/*
 * Fixes a 120-byte native layout in the global namespace with seven public nested layouts of 16 to
 * 64 bytes. The nested types are only declared inside it, so none of them counts toward the 120
 * bytes, and all their fields are private.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

    /// <summary>
    /// 120 bytes is fifteen 8-byte units, so the long's alignment leaves no padding at the end.
    /// </summary>
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 120)]
    internal struct hkdBreakableBody
    {
        long _dummy0;
        [CLSCompliant(false), NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 16)]
        public struct BodyInfo
        {
            long _dummy0;
        }
        [CLSCompliant(false), NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 16)]
        public struct ConstraintToChild
        {
            long _dummy0;
        }
        [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 32), CLSCompliant(false)]
        public struct ConstraintToChildMap
        {
            long _dummy0;
        }
        /// <summary>
        /// DecorationSequence and DeformableBodyConstraintCache, both 64 bytes, are the two nested
        /// layouts here flagged UnsafeValueType.
        /// </summary>
        [CLSCompliant(false), NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 64), UnsafeValueType]
        public struct DecorationSequence
        {
            long _dummy0;
        }
        [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 16), CLSCompliant(false)]
        public struct DecorationSet
        {
            long _dummy0;
        }
        [CLSCompliant(false), NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 64), UnsafeValueType]
        public struct DeformableBodyConstraintCache
        {
            long _dummy0;
        }
        [CLSCompliant(false), NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 16)]
        public struct SmallArraySerializeOverrideType
        {
            long _dummy0;
        }
    }
