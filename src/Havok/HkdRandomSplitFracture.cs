/*
 * Configures a native random-split fracture that splits geometry over up to four levels. The
 * per-level settings, a random seed and an object count, go through one native getter and setter
 * pair that takes an index. The numbered properties fix that index at 1 to 4. Other properties
 * carry a random range, a geometry scale vector and a largest-volumes-first flag straight to and
 * from the native object. The public constructor creates a new native object, while the internal
 * one first recasts an incoming pointer natively.
 */
using System;

namespace Havok
{
    public class HkdRandomSplitFracture : HkdFracture
    {
        /// <summary>
        /// The level count, matching the four numbered seed and object-count properties below.
        /// </summary>
        public const int MaxLevels = 4;

        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern IntPtr HkdRandomSplitFracture_Create();
        /// <summary>
        /// Converts a pointer obtained elsewhere into the form this class wraps; only the internal
        /// constructor uses it.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern IntPtr HkdRandomSplitFracture_ReCast(IntPtr instance);

        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern float HkdRandomSplitFracture_GetRandomRange(IntPtr instance);
        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern void HkdRandomSplitFracture_SetRandomRange(IntPtr instance, float randomRange);
        /// <summary>
        /// The Vector4 is returned by value, so the property yields a copy; change the copy and
        /// assign it back to update the native side.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern VRageMath.Vector4 HkdRandomSplitFracture_GetSplitGeometryScale(IntPtr instance);
        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern void HkdRandomSplitFracture_SetSplitGeometryScale(IntPtr instance, VRageMath.Vector4 splitGeometryScale);
        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        static extern bool HkdRandomSplitFracture_GetSplitLargestVolumesFirst(IntPtr instance);
        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern void HkdRandomSplitFracture_SetSplitLargestVolumesFirst(IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool splitLargestVolumesFirst);

        /// <summary>
        /// index selects the level; the properties below pass 1 through 4.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern int HkdRandomSplitFracture_GetRandomSeed(IntPtr instance, int index);
        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern void HkdRandomSplitFracture_SetRandomSeed(IntPtr instance, int index, int randomSeed);

        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern int HkdRandomSplitFracture_GetNumObjectsOnLevel(IntPtr instance, int index);
        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern void HkdRandomSplitFracture_SetNumObjectsOnLevel(IntPtr instance, int index, int numObjectsOnLevel);
        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern void HkdRandomSplitFracture_SetGeometry(IntPtr instance, IntPtr geometry);

        public HkdRandomSplitFracture() : base(HkdRandomSplitFracture_Create())
        {
        }


        public float RandomRange { get { return HkdRandomSplitFracture_GetRandomRange(NativeObject); } set { HkdRandomSplitFracture_SetRandomRange(NativeObject, value); } }

        /// <summary>
        /// Each numbered property fixes the level index, so RandomSeed3 reads
        /// HkdRandomSplitFracture_GetRandomSeed(handle, 3) and writes with index 3.
        /// </summary>
        public int RandomSeed4 { get { return HkdRandomSplitFracture_GetRandomSeed(NativeObject, 4); } set { HkdRandomSplitFracture_SetRandomSeed(NativeObject, 4, value); } }
        public int RandomSeed3 { get { return HkdRandomSplitFracture_GetRandomSeed(NativeObject, 3); } set { HkdRandomSplitFracture_SetRandomSeed(NativeObject, 3, value); } }
        public int RandomSeed2 { get { return HkdRandomSplitFracture_GetRandomSeed(NativeObject, 2); } set { HkdRandomSplitFracture_SetRandomSeed(NativeObject, 2, value); } }
        public int RandomSeed1 { get { return HkdRandomSplitFracture_GetRandomSeed(NativeObject, 1); } set { HkdRandomSplitFracture_SetRandomSeed(NativeObject, 1, value); } }

        /// <summary>
        /// Uses the same level indexing as the seeds: NumObjectsOnLevel2 passes index 2, and the
        /// count goes through unchecked.
        /// </summary>
        public int NumObjectsOnLevel4 { get { return HkdRandomSplitFracture_GetNumObjectsOnLevel(NativeObject, 4); } set { HkdRandomSplitFracture_SetNumObjectsOnLevel(NativeObject, 4, value); } }
        public int NumObjectsOnLevel3 { get { return HkdRandomSplitFracture_GetNumObjectsOnLevel(NativeObject, 3); } set { HkdRandomSplitFracture_SetNumObjectsOnLevel(NativeObject, 3, value); } }
        public int NumObjectsOnLevel2 { get { return HkdRandomSplitFracture_GetNumObjectsOnLevel(NativeObject, 2); } set { HkdRandomSplitFracture_SetNumObjectsOnLevel(NativeObject, 2, value); } }
        public int NumObjectsOnLevel1 { get { return HkdRandomSplitFracture_GetNumObjectsOnLevel(NativeObject, 1); } set { HkdRandomSplitFracture_SetNumObjectsOnLevel(NativeObject, 1, value); } }

        public VRageMath.Vector4 SplitGeometryScale { get { return HkdRandomSplitFracture_GetSplitGeometryScale(NativeObject); } set { HkdRandomSplitFracture_SetSplitGeometryScale(NativeObject, value); } }
        public bool SplitLargestVolumesFirst { get { return HkdRandomSplitFracture_GetSplitLargestVolumesFirst(NativeObject); } set { HkdRandomSplitFracture_SetSplitLargestVolumesFirst(NativeObject, value); } }


        /// <summary>
        /// Passes data.NativeObject; a null argument throws before the native call is made.
        /// </summary>
        public void SetGeometry(HkReferenceObject data) { HkdRandomSplitFracture_SetGeometry(NativeObject, data.NativeObject); }



        /// <summary>
        /// The native recast runs on ptr before the base constructor receives the result.
        /// </summary>
        internal HkdRandomSplitFracture(IntPtr ptr) : base(HkdRandomSplitFracture_ReCast(ptr))
        {
        }


    }
}
