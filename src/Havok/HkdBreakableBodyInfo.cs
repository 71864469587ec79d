/*
 * Wraps a native breakable-body info object, exposing its body and whether it describes a
 * fracture, and never frees the native object.
 */
using System;

namespace Havok
{
    public class HkdBreakableBodyInfo : HkHandle
    {
        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern IntPtr HkdBreakableBodyInfo_GetBody(IntPtr instance);
        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        static extern bool HkdBreakableBodyInfo_IsFracture(IntPtr instance);



        public HkdBreakableBody Body
        {
            get
            {
                // Reads the body pointer from native code on every access and resolves it to a
                // wrapper through HkReferenceObject.Get.
                IntPtr body = HkdBreakableBodyInfo_GetBody(NativeObject);
                return HkReferenceObject.Get<HkdBreakableBody>(body);
            }
        }

        public bool IsFracture()
        {
            return HkdBreakableBodyInfo_IsFracture(NativeObject);
        }

        /// <summary>
        /// Left empty, so disposing this wrapper releases nothing on the native side.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // HkdBreakableBodyInfo is managed on Havok side
        }

        internal HkdBreakableBodyInfo(IntPtr ptr) : base(ptr, false)
        {
        }
    }
}
