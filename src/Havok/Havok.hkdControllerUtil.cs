/*
 * Groups six public native layouts under a fieldless outer struct with no StructLayout, so the
 * outer type holds no native data. The three larger inputs, at 176, 112 and 160 bytes, carry
 * UnsafeValueType; the smaller ones do not.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Havok
{
    [NativeCppClass]
    internal struct hkdControllerUtil
    {
        [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 176), CLSCompliant(false), UnsafeValueType]
        public struct ConnectionBone
        {
            long _dummy0;
        }
        /// <summary>
        /// The smallest layout here at 16 bytes: one long and 8 padding bytes.
        /// </summary>
        [CLSCompliant(false), NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 16)]
        public struct ConnectionRef
        {
            long _dummy0;
        }
        [CLSCompliant(false), NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 32)]
        public struct CreateBreakableShapesInput
        {
            long _dummy0;
        }
        [CLSCompliant(false), NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 112), UnsafeValueType]
        public struct FindConnectionSkeletonInput
        {
            long _dummy0;
        }
        [CLSCompliant(false), NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 160), UnsafeValueType]
        public struct FindShapesInput
        {
            long _dummy0;
        }
        /// <summary>
        /// At 40 bytes, the size divides evenly by the long's 8-byte alignment, so arrays need no
        /// extra gap between elements.
        /// </summary>
        [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 40), CLSCompliant(false)]
        public struct FindShapesOutput
        {
            long _dummy0;
        }
    }
}
