/*
 * Reads a breakable body's children, rigid-body matrix and shape centre of mass through native
 * helper calls. Each constructor captures the body's native pointer once, either from the body
 * itself or from an info object's Body. Every later call uses that stored pointer.
 */
using System;
using System.Collections.Generic;
using VRageMath;

namespace Havok
{
    public class HkdBreakableBodyHelper
    {

        internal delegate void ReturnShapeInstanceInfo(IntPtr shapeInstanceInfo);


        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern void HkdBreakableBodyHelper_GetChildren(IntPtr instance, ReturnShapeInstanceInfo returnShapeInstanceInfo);
        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern VRageMath.Matrix HkdBreakableBodyHelper_GetRigidBodyMatrix(IntPtr instance);
        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern Vector3 HkdBreakableBodyHelper_GetShapeCoM(IntPtr instance);


        private IntPtr NativeObject;
        public HkdBreakableBodyHelper(HkdBreakableBody body) { NativeObject = body.NativeObject; }
        public HkdBreakableBodyHelper(HkdBreakableBodyInfo info) { NativeObject = info.Body.NativeObject; }

        /// <summary>
        /// Native code reports each child through the callback, which wraps it in
        /// HkdShapeInstanceInfo and collects it in a local list. That list is appended to list only
        /// after the native call returns, so existing entries stay and a call that throws adds
        /// nothing.
        /// </summary>
        public void GetChildren(List<HkdShapeInstanceInfo> list)
        {
            var results = new List<HkdShapeInstanceInfo>();
            HkdBreakableBodyHelper_GetChildren(NativeObject, (info) => { results.Add(new HkdShapeInstanceInfo(info)); });
            list.AddRange(results);
        }
        public VRageMath.Matrix GetRigidBodyMatrix() { return HkdBreakableBodyHelper_GetRigidBodyMatrix(NativeObject); }
        public Vector3 GetShapeCoM() { return HkdBreakableBodyHelper_GetShapeCoM(NativeObject); }

    }
}
