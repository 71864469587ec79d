/*
 * Configures a native wood fracture with two splitting stages, splinter and board, plus one shared
 * random seed. Each stage has its own geometry and its own SplittingData block. SplittingData
 * crosses the native boundary by value, so its managed layout has to match the native struct field
 * for field. The geometry getters wrap the returned native pointer in a new HkGeometry on each
 * read, and the setters pass the native handle of the given object. As with random-split, the
 * internal constructor first recasts an existing pointer natively.
 */
using System;
using VRageMath;

namespace Havok
{
    public class HkdWoodFracture : HkdFracture
    {
        /// <summary>
        /// Sequential layout with Pack = 8 fixes field order and alignment for marshalling;
        /// reordering, adding or removing fields changes what native code reads.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 8)]
        public struct SplittingData
        {
            /// <summary>
            /// Stored in m_rotateSplitGeom as its int value, 0 to 2.
            /// </summary>
            public enum Rotation
            {
                AutoRotate = 0,
                NoRotation = 1,
                Rotate90 = 2
            }


            public Vector4 SplittingAxis;
            /// <summary>
            /// A float in the marshalled layout, so a whole count is written as, for example, 4f.
            /// </summary>
            public float NumSubparts;
            public float WidthRange;
            public Vector4 Scale;
            public Vector4 ScaleRange;
            public float SplitGeomShiftRangeY;
            public float SplitGeomShiftRangeZ;
            public float SurfaceNormalShearingRange;
            public float FractureLineShearingRange;
            public float FractureNormalShearingRange;
            /// <summary>
            /// Kept as a plain int so that the struct marshals an integer field here;
            /// RotateSplitGeom casts it to and from Rotation without a range check.
            /// </summary>
            public int m_rotateSplitGeom;

            public Rotation RotateSplitGeom
            {
                get
                {
                    return (Rotation)m_rotateSplitGeom;
                }
                set
                {
                    m_rotateSplitGeom = (int)value;
                }
            }
        }



        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern IntPtr HkdWoodFracture_Create();
        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern IntPtr HkdWoodFracture_ReCast(IntPtr instance);
        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern IntPtr HkdWoodFracture_GetSplinterSplittingGeometry(IntPtr instance);
        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern void HkdWoodFracture_SetSplinterSplittingGeometry(IntPtr instance, IntPtr geometry);
        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern IntPtr HkdWoodFracture_GetBoardSplittingGeometry(IntPtr instance);
        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern void HkdWoodFracture_SetBoardSplittingGeometry(IntPtr instance, IntPtr geometry);
        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern SplittingData HkdWoodFracture_GetSplinterSplittingData(IntPtr instance);
        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern void HkdWoodFracture_SetSplinterSplittingData(IntPtr instance, SplittingData data);
        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern SplittingData HkdWoodFracture_GetBoardSplittingData(IntPtr instance);
        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern void HkdWoodFracture_SetBoardSplittingData(IntPtr instance, SplittingData data);
        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern int HkdWoodFracture_GetRandomSeed(IntPtr instance);
        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern void HkdWoodFracture_SetRandomSeed(IntPtr instance, int data);

        public HkdWoodFracture() : base(HkdWoodFracture_Create())
        {
        }

        public HkReferenceObject SplinterSplittingGeometry
        {
            // A new HkGeometry wrapper is built on every read, so repeated reads never return the
            // same wrapper instance.
            get { return new HkGeometry(HkdWoodFracture_GetSplinterSplittingGeometry(NativeObject)); }
            // A null value throws before the native setter is called.
            set { HkdWoodFracture_SetSplinterSplittingGeometry(NativeObject, value.NativeObject); }
        }

        public HkReferenceObject BoardSplittingGeometry
        {
            get { return new HkGeometry(HkdWoodFracture_GetBoardSplittingGeometry(NativeObject)); }
            set { HkdWoodFracture_SetBoardSplittingGeometry(NativeObject, value.NativeObject); }
        }


        /// <summary>
        /// The struct is returned by value, so a field change needs a full round trip, e.g. var d =
        /// SplinterSplittingData; d.NumSubparts = 4f; SplinterSplittingData = d;.
        /// </summary>
        public SplittingData SplinterSplittingData { get { return HkdWoodFracture_GetSplinterSplittingData(NativeObject); } set { HkdWoodFracture_SetSplinterSplittingData(NativeObject, value); } }
        public SplittingData BoardSplittingData { get { return HkdWoodFracture_GetBoardSplittingData(NativeObject); } set { HkdWoodFracture_SetBoardSplittingData(NativeObject, value); } }

        public int RandomSeed { get { return HkdWoodFracture_GetRandomSeed(NativeObject); } set { HkdWoodFracture_SetRandomSeed(NativeObject, value); } }

        /// <summary>
        /// The native recast runs on ptr before the base constructor receives the result.
        /// </summary>
        internal HkdWoodFracture(IntPtr ptr) : base(HkdWoodFracture_ReCast(ptr))
        {
        }
    }
}
