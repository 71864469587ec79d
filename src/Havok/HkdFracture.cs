/*
 * Base wrapper for the native fracture objects, holding the settings shared by every fracture
 * kind. Subclasses pass the handle they create or recast to the internal constructor.
 * FlattenHierarchy and RefitType then read and write that handle directly, with no managed copy.
 */
using System;

namespace Havok
{
    public class HkdFracture : HkReferenceObject
    {
        /// <summary>
        /// Numeric values mirror the native fracture kinds: 10 and 11 are skipped, and NumTypes is
        /// 14, one past Reserved2.
        /// </summary>
        public enum Type
        {
            Invalid = 0,
            SplitInHalf = 1,
            Wood = 2,
            RandomSplit = 3,
            Slice = 4,
            Pie = 5,
            Voronoi = 6,
            Debris = 7,
            Cutout = 8,
            Decompose = 9,

            Reserved1 = 12,
            Reserved2 = 13,

            NumTypes = 14
        }


        /// <summary>
        /// Crosses the native boundary as an int through RefitType.
        /// </summary>
        public enum RefitPhysicsType
        {
            None = 0,
            ConvexHull = 1,
            ShrinkToConvexHull = 2
        }


        /// <summary>
        /// Upper bound on child nodes, declared here as a constant that the fracture wrappers never
        /// check.
        /// </summary>
        public const int MaxNumberOfChildNodes = 1024;

        /// <summary>
        /// Marshalled as I1, so the bool travels as a single byte in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        static extern bool HkdFracture_GetFlattenHierarchy(IntPtr instance);
        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern void HkdFracture_SetFlattenHierarchy(IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool flattenHierarchy);
        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern int HkdFracture_GetRefitType(IntPtr instance);
        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern void HkdFracture_SetRefitType(IntPtr instance, int refitType);

        public bool FlattenHierarchy { get { return HkdFracture_GetFlattenHierarchy(NativeObject); } set { HkdFracture_SetFlattenHierarchy(NativeObject, value); } }
        /// <summary>
        /// The int read from native code is cast without validation, so a value outside 0 to 2
        /// comes back as an unnamed enum value.
        /// </summary>
        public RefitPhysicsType RefitType { get { return (HkdFracture.RefitPhysicsType)HkdFracture_GetRefitType(NativeObject); } set { HkdFracture_SetRefitType(NativeObject, (int)value); } }

        internal HkdFracture(IntPtr ptr) : base(ptr, false)
        {
        }
    }
}
