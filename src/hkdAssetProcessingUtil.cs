/*
 * Groups eight public native layouts in the global namespace under a fieldless outer struct with
 * no StructLayout, which holds no native data itself. Each nested type's byte count is fixed by
 * its Size. Every field is private, so managed code can only copy or pass these blocks whole.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

    [NativeCppClass]
    internal struct hkdAssetProcessingUtil
    {
        [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 32), CLSCompliant(false)]
        public struct BreakableBodyInfo
        {
            long _dummy0;
        }
        [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8), CLSCompliant(false)]
        public struct CreateBreakableShapeFilter
        {
            long _dummy0;
        }
        [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 56), CLSCompliant(false)]
        public struct CreateShapesInput
        {
            long _dummy0;
        }
        [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 96), CLSCompliant(false)]
        public struct DestructionData
        {
            long _dummy0;
        }
        /// <summary>
        /// The same 96 bytes as DestructionData, but flagged UnsafeValueType so the runtime adds
        /// overrun guards.
        /// </summary>
        [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 96), CLSCompliant(false), UnsafeValueType]
        public struct FractureTasks
        {
            long _dummy0;
        }
        /// <summary>
        /// Size 20 is not a multiple of 8. The int field keeps alignment at 4, so an array of these
        /// keeps a 20-byte stride with no gap.
        /// </summary>
        [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 20), CLSCompliant(false)]
        public struct GeometryStatistic
        {
            int _dummy0;
        }
        [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 32), CLSCompliant(false)]
        public struct GraphicsNode
        {
            long _dummy0;
        }
        [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 48), CLSCompliant(false)]
        public struct UserSkinnedInput
        {
            long _dummy0;
        }
    }
