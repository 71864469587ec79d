/*
 * Reserves 384 opaque bytes for a native builder and declares four nested native layouts of 48,
 * 80, 8 and 48 bytes. Nested declarations add no bytes to the outer 384, so copying or marshalling
 * it moves only its own block.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Havok
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 384), UnsafeValueType]
    internal struct hkSkinnedMeshBuilder
    {
        long _dummy0;
        [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 48)]
        internal struct MeshSection
        {
            long _dummy0;
        }
        [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 80)]
        internal struct SkinDescriptor
        {
            long _dummy0;
        }
        /// <summary>
        /// This layout is public with CLSCompliant(false), unlike the two internal ones above it.
        /// Its int aligns it to 4, so Size 8 gives it an 8-byte stride.
        /// </summary>
        [CLSCompliant(false), NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
        public struct SkinningInfo
        {
            int _dummy0;
        }
        [CLSCompliant(false), NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 48)]
        public struct VertexBuffer
        {
            long _dummy0;
        }
    }
}
