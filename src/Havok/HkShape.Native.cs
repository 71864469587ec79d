using System.Collections.Generic;
using System.Runtime.InteropServices;
using VRageMath;

namespace Havok
{
    public partial struct HkListShape
    {
        /// <summary>
        /// The engine list references each of the first count shapes; with TakeOwnership the
        /// caller's reference is handed over instead, so the list ends up holding the only one.
        /// </summary>
        private static unsafe hkpListShape* initShape(HkShape[] shapes, int count, HkReferencePolicy policy)
        {
            hkpListShape* list;
            fixed (HkShape* children = shapes)
            {
                list = Module1.hkpListShape_new((hkpShape**)children, count);
            }
            if (policy == HkReferencePolicy.TakeOwnership)
            {
                for (int i = 0; i < count; i++)
                    Module1.RemoveReference((hkReferencedObject*)shapes[i].Native);
            }
            return list;
        }
    }

    public partial struct HkConvexVerticesShape
    {
        private static unsafe hkpConvexVerticesShape* initShape(Vector3[] verts, int count, bool shrink, float convexRadius)
        {
            fixed (Vector3* vertices = verts)
            {
                return Module1.hkpConvexVerticesShape_new(vertices, count, shrink, convexRadius);
            }
        }
    }

    public partial struct HkBvCompressedMeshShape
    {
        internal System.IntPtr NativeObject => Base.NativeObject;

        /// <summary>
        /// The engine copies the geometry's triangles and references each convex piece, placed by
        /// the transform at the same index.
        /// </summary>
        private static unsafe hkpBvCompressedMeshShape* initShape(HkGeometry geometry, List<HkConvexShape> shapes, List<Matrix> transforms, HkWeldingType weldingType)
        {
            HkConvexShape[] pieces = shapes.ToArray();
            Matrix[] placements = transforms.ToArray();
            fixed (HkConvexShape* convexShapes = pieces)
            fixed (Matrix* convexTransforms = placements)
            {
                return Module1.hkpBvCompressedMeshShape_new(geometry.Native, (hkpConvexShape**)convexShapes, convexTransforms, pieces.Length, (int)weldingType);
            }
        }
    }

    public partial struct HkConvexShape
    {
        private static unsafe hkpConvexShape* GetConvexShapeFromCompoundShape(string fileName, int shapeIndex)
        {
            return (hkpConvexShape*)Module1.LoadShapeFromCompoundFile(fileName, shapeIndex);
        }
    }

    public partial struct HkCylinderShape
    {
        private static unsafe hkpCylinderShape* GetShapeFromCompoundShape(string fileName, int shapeIndex)
        {
            return (hkpCylinderShape*)Module1.LoadShapeFromCompoundFile(fileName, shapeIndex);
        }
    }

    public partial struct HkShapeContainerIterator
    {
        public unsafe HkShape CurrentValue => new HkShape(Module1.hkpShapeContainer_getChildShape(m_container, (uint)m_key, m_nativeBuffer));

        /// <summary>
        /// Moves to the next child key; after the last one the key is -1.
        /// </summary>
        public unsafe void Next()
        {
            m_key = (int)Module1.hkpShapeContainer_getNextKey(m_container, (uint)m_key);
        }
    }
}
