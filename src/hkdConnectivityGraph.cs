/*
 * Fixes a 160-byte native layout in the global namespace, flagged UnsafeValueType, with six public
 * nested layouts. GraphData, Branch, BranchData, EdgeInfos and Node range from 48 to 144 bytes,
 * and Edge is 24. The outer 160 bytes embed none of them, and every field is private.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 160), UnsafeValueType]
    internal struct hkdConnectivityGraph
    {
        long _dummy0;
        [CLSCompliant(false), NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 80)]
        public struct GraphData
        {
            long _dummy0;
        }
        [CLSCompliant(false), NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 64), UnsafeValueType]
        public struct Branch
        {
            long _dummy0;
        }
        [CLSCompliant(false), NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 64), UnsafeValueType]
        public struct BranchData
        {
            long _dummy0;
        }
        /// <summary>
        /// Edge is the only nested layout here without UnsafeValueType; its 24 bytes are three
        /// 8-byte units.
        /// </summary>
        [CLSCompliant(false), NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 24)]
        public struct Edge
        {
            long _dummy0;
        }
        [CLSCompliant(false), NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 48), UnsafeValueType]
        public struct EdgeInfos
        {
            long _dummy0;
        }
        /// <summary>
        /// Node is the largest nested layout here at 144 bytes, aligned by a long.
        /// </summary>
        [CLSCompliant(false), NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 144), UnsafeValueType]
        public struct Node
        {
            long _dummy0;
        }
    }
