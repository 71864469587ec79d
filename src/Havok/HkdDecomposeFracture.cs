/*
 * Configures a native decompose fracture: the width of its clip zone, its shift toward a smaller
 * cross section and the geometry it works on. The public constructor creates a fresh native
 * object, while the internal one wraps a pointer obtained elsewhere. Every property reads or
 * writes the native object directly, so no value is cached on the managed side. SetGeometry hands
 * the native handle of any reference object to the fracture.
 */
using System;

namespace Havok
{
    public class HkdDecomposeFracture : HkdFracture
    {
        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern IntPtr HkdDecomposeFracture_Create();

        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern float HkdDecomposeFracture_GetClipZoneWidth(IntPtr instance);
        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern void HkdDecomposeFracture_SetClipZoneWidth(IntPtr instance, float clipZoneWidth);
        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern float HkdDecomposeFracture_GetShiftToSmallerCrossSection(IntPtr instance);
        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern void HkdDecomposeFracture_SetShiftToSmallerCrossSection(IntPtr instance, float shiftToSmallerCrossSection);
        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern void HkdDecomposeFracture_SetGeometry(IntPtr instance, IntPtr geometry);

        public HkdDecomposeFracture() : base(HkdDecomposeFracture_Create())
        {
        }

        /// <summary>
        /// Both floats pass straight to native code, with no range check here.
        /// </summary>
        public float ClipZoneWidth { get { return HkdDecomposeFracture_GetClipZoneWidth(NativeObject); } set { HkdDecomposeFracture_SetClipZoneWidth(NativeObject, value); } }
        public float ShiftToSmallerCrossSection { get { return HkdDecomposeFracture_GetShiftToSmallerCrossSection(NativeObject); } set { HkdDecomposeFracture_SetShiftToSmallerCrossSection(NativeObject, value); } }
        /// <summary>
        /// Passes data.NativeObject; a null argument throws before the native call is made.
        /// </summary>
        public void SetGeometry(HkReferenceObject data) { HkdDecomposeFracture_SetGeometry(NativeObject, data.NativeObject); }




        /// <summary>
        /// Unlike the random-split and wood wrappers, the pointer is passed to the base class
        /// without a native recast.
        /// </summary>
        internal HkdDecomposeFracture(IntPtr ptr) : base(ptr)
        {
        }
    }
}
