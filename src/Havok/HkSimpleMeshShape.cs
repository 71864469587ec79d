/*
 * Builds a native triangle mesh shape from managed vertex, index and optional material lists.
 * Conversions between it, HkShape and HkShapeCollection rewrap the same native pointer.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System;
using VRageMath;

namespace Havok
{
    public struct HkSimpleMeshShape
    {
        public HkShape Base;

        [DllImport("Havok.dll")]
        static private extern IntPtr HkSimpleMeshShape_Create(int vCount, Vector3[] vertices, int iCount, int[] indices, int mCount, int[] materials);

        internal IntPtr NativeObject => Base.NativeObject;

        /// <summary>
        /// Create the shape from a bunch of triangles.
        /// </summary>
        /// <param name="vertices"></param>
        /// <param name="indices"></param>
        public HkSimpleMeshShape(List<Vector3> vertices, List<int> indices, List<int> materialIndices = null)
        {
            // Each list is copied to an array and its count is passed alongside. For example, 4
            // vertices and 6 indices with no materials send vCount 4, iCount 6, mCount 0 and a
            // null material array.
            Base = new HkShape(HkSimpleMeshShape_Create(
                vertices.Count,
                vertices.ToArray(),
                indices.Count,
                indices.ToArray(),
                materialIndices == null ? 0 : materialIndices.Count,
                materialIndices == null ? null : materialIndices.ToArray()));
        }

        public static implicit operator HkShape(HkSimpleMeshShape shape)
            => new HkShape(shape.NativeObject);

        public static implicit operator HkShapeCollection(HkSimpleMeshShape shape)
            => new HkShapeCollection(shape.NativeObject);

        /// <summary>
        /// Explicit casts do no type check; they simply wrap whatever pointer the source holds.
        /// </summary>
        public static explicit operator HkSimpleMeshShape(HkShapeCollection shape)
            => new HkSimpleMeshShape(shape.NativeObject);

        public static explicit operator HkSimpleMeshShape(HkShape shape)
            => new HkSimpleMeshShape(shape.NativeObject);

        internal HkSimpleMeshShape(IntPtr ptr)
        {
            Base = new HkShape(ptr);
        }
    }
}
