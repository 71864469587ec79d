/*
 * Groups three public native layouts of 144, 192 and 24 bytes under an outer struct that has no
 * field and no StructLayout, so the outer struct carries no native data of its own.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Havok
{
    [NativeCppClass]
    internal struct hkdConnectivityCalculator
    {
        [CLSCompliant(false), NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 144), UnsafeValueType]
        public struct ConnectivityInput
        {
            long _dummy0;
        }
        [CLSCompliant(false), NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 192), UnsafeValueType]
        public struct ConnectivityOutput
        {
            long _dummy0;
        }
        /// <summary>
        /// The only nested layout here without UnsafeValueType; its 24 bytes equal the size of
        /// three longs.
        /// </summary>
        [CLSCompliant(false), NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 24)]
        public struct FindConnectivityInput
        {
            long _dummy0;
        }
    }
}
