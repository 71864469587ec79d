/*
 * Describes native layouts only: a 16-byte outer struct and three public nested ones. Managed code
 * cannot read any of them, because each field is private.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Havok
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct hkSkinnedMeshShape
    {
        long _dummy0;
        [CLSCompliant(false), NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 16)]
        public struct BoneSection
        {
            long _dummy0;
        }
        /// <summary>
        /// Size 4 over one short: the struct is 2-byte aligned, holding the field's two bytes plus
        /// two bytes of padding, for a 4-byte stride in arrays.
        /// </summary>
        [CLSCompliant(false), NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 4)]
        public struct BoneSet
        {
            short _dummy0;
        }
        [CLSCompliant(false), NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 48), UnsafeValueType]
        public struct Part
        {
            long _dummy0;
        }
    }
}
