/*
 * Fixes a 64-byte native layout with four public nested layouts of 16 to 24 bytes. Every field is
 * private, so values only move as whole blocks, and the nested sizes are not counted inside the
 * outer 64.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Havok
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 64)]
    internal struct hkdController
    {
        long _dummy0;
        [CLSCompliant(false), NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 24)]
        public struct FilterPipelineInput
        {
            long _dummy0;
        }
        /// <summary>
        /// This layout is 16 bytes: a long field plus 8 bytes of padding set by Size.
        /// </summary>
        [CLSCompliant(false), NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 16)]
        public struct InsideDecisionFunctor
        {
            long _dummy0;
        }
        [CLSCompliant(false), NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 16)]
        public struct RuntimeEnvironment
        {
            long _dummy0;
        }
        [CLSCompliant(false), NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 16)]
        public struct SmallArraySerializeOverrideType
        {
            long _dummy0;
        }
    }
}
