/*
 * Configures a native Voronoi fracture: an iteration count, the number of sites to generate, a
 * random seed and the geometry to split. Each property forwards straight to its native getter or
 * setter, so the values live only in the native object and are read back on every access. The
 * public constructor creates the native object. The internal one wraps an existing pointer as it
 * is, without the recast that the random-split and wood wrappers apply.
 */
using System;

namespace Havok
{
    public class HkdVoronoiFracture : HkdFracture
    {
        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern IntPtr HkdVoronoiFracture_Create();

        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern int HkdVoronoiFracture_GetNumIterations(IntPtr instance);
        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern void HkdVoronoiFracture_SetNumIterations(IntPtr instance, int numIterations);
        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern int HkdVoronoiFracture_GetNumSitesToGenerate(IntPtr instance);
        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern void HkdVoronoiFracture_SetNumSitesToGenerate(IntPtr instance, int numSitesToGenerate);
        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern int HkdVoronoiFracture_GetSeed(IntPtr instance);
        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern void HkdVoronoiFracture_SetSeed(IntPtr instance, int seed);
        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern void HkdVoronoiFracture_SetGeometry(IntPtr instance, IntPtr geometry);

        public HkdVoronoiFracture() : base(HkdVoronoiFracture_Create())
        {
        }

        /// <summary>
        /// The integers pass through unchecked, so zero or negative counts reach native code
        /// unchanged.
        /// </summary>
        public int NumIterations { get { return HkdVoronoiFracture_GetNumIterations(NativeObject); } set { HkdVoronoiFracture_SetNumIterations(NativeObject, value); } }
        public int NumSitesToGenerate { get { return HkdVoronoiFracture_GetNumSitesToGenerate(NativeObject); } set { HkdVoronoiFracture_SetNumSitesToGenerate(NativeObject, value); } }
        public int Seed { get { return HkdVoronoiFracture_GetSeed(NativeObject); } set { HkdVoronoiFracture_SetSeed(NativeObject, value); } }

        /// <summary>
        /// Passes data.NativeObject; a null argument throws before the native call is made.
        /// </summary>
        public void SetGeometry(HkReferenceObject data) { HkdVoronoiFracture_SetGeometry(NativeObject, data.NativeObject); }



        internal HkdVoronoiFracture(IntPtr ptr) : base(ptr)
        {
        }
    }
}
