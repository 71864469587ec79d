/*
 * Defines HkShape, a thin value wrapper over a native shape pointer, and several typed shape
 * structs that each hold one HkShape as Base and convert to it implicitly. Reference counting and
 * type queries pass Native straight to Module1, and wrappers compare by pointer, not by content.
 * HkShapeContainerIterator walks child shape keys and uses -1 as its end marker.
 */
using Havok;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using VRageMath;

namespace Havok
{
    [StructLayout(LayoutKind.Sequential)]
    public struct HkShape
    {
        /// <summary>
        /// Equals (uint)-1, the value CurrentShapeKey returns once the iterator reaches its -1 end
        /// marker.
        /// </summary>
        public const uint InvalidShapeKey = 0xFFFFFFFF;

        /// <summary>
        /// A null pointer is the Empty shape, since default(HkShape) leaves it zero.
        /// </summary>
        public readonly unsafe hkpShape* Native;
        internal unsafe HkShape(hkpShape* shape)
        {
            Native = shape;
        }

        internal unsafe HkShape(System.IntPtr shape)
        {
            Native = (hkpShape*)shape;
        }

        internal unsafe System.IntPtr NativeObject => (System.IntPtr)Native;

        /// <summary>
        /// Both implicit conversions copy the pointer only; neither adds a reference.
        /// </summary>
        public static unsafe implicit operator hkpShape*(HkShape shape)
        {
            return shape.Native;
        }

        public static unsafe implicit operator HkShape(hkpShape* shape)
        {
            return new HkShape(shape);
        }

        public static HkShape Empty
        {
            get
            {
                return default(HkShape);
            }
        }

        /// <summary>
        /// Native is passed without a null check, including for Empty.
        /// </summary>
        public unsafe void AddReference()
        {
            Module1.IncrementReference((hkReferencedObject*)Native);
        }

        public unsafe int ReferenceCount
        {
            get
            {
                return Module1.GetReferenceCount((hkReferencedObject*)Native);
            }
        }

        public unsafe void RemoveReference()
        {
            Module1.RemoveReference((hkReferencedObject*)Native);
        }

        /// <summary>
        /// Reads the native type code and casts it straight to HkShapeType without validating it.
        /// </summary>
        public unsafe HkShapeType ShapeType
        {
            get
            {
                return (HkShapeType)Module1.GetShapeType((hkcdShape*)Native);
            }
        }

        /// <summary>
        /// Compares pointers only: two wrappers of one native shape match, while two separately
        /// built identical shapes do not.
        /// </summary>
        public unsafe bool HasSameNativeAs(HkShape other)
        {
            return Native == other.Native;
        }
    }
}

namespace Havok
{
    [StructLayout(LayoutKind.Sequential)]
    public partial struct HkShapeContainerIterator
    {
        /// <summary>
        /// Current child key; -1 marks the end of iteration, which IsValid and both debug
        /// properties test.
        /// </summary>
        private int m_key;

        private unsafe hkpShapeContainer* m_container;

        private unsafe NativeShapeBuffer* m_nativeBuffer;

        private HkShapeBuffer m_shapeBuffer;

        public uint CurrentShapeKey
        {
            get
            {
                return (uint)m_key;
            }
        }

        public List<HkShape> DebugShapes
        {
            // Consumes the iterator: it advances this instance with Next until the key is -1, so
            // afterwards IsValid is false and a second read returns an empty list.
            get
            {
                List<HkShape> list = new List<HkShape>();
                while (m_key != -1)
                {
                    list.Add(CurrentValue);
                    Next();
                }

                return list;
            }
        }

        public List<uint> DebugShapeKeys
        {
            // Same walk as DebugShapes but collecting keys, and it exhausts the iterator too; if
            // keys 0, 1 and 2 are visited, the list is [0, 1, 2] and m_key ends at -1.
            get
            {
                int key;
                List<uint> list = new List<uint>();
                while (true)
                {
                    key = m_key;
                    if (key == -1)
                    {
                        break;
                    }

                    list.Add((uint)key);
                    Next();
                }

                return list;
            }
        }

        public bool IsValid
        {
            get
            {
                return m_key != -1;
            }
        }
    }
}

namespace Havok
{
    [StructLayout(LayoutKind.Sequential)]
    public struct HkShapeCollection
    {
        public readonly HkShape Base;

        public unsafe HkShapeCollection(hkpShapeCollection* shape)
        {
            Base = new HkShape((hkpShape*)shape);
        }

        internal HkShapeCollection(System.IntPtr shape)
        {
            Base = new HkShape(shape);
        }

        internal System.IntPtr NativeObject => Base.NativeObject;

        public static implicit operator HkShape(HkShapeCollection shape)
        {
            return shape.Base;
        }
    }
}

namespace Havok
{
    [StructLayout(LayoutKind.Sequential)]
    public partial struct HkListShape
    {
        public readonly HkShape Base;

        /// <summary>
        /// initShape receives the array, the count and the policy, and Base wraps whatever pointer
        /// it returns.
        /// </summary>
        public unsafe HkListShape(HkShape[] shapes, int count, HkReferencePolicy policy)
        {
            Base = new HkShape((hkpShape*)initShape(shapes, count, policy));
        }

        public unsafe HkListShape(hkpListShape* shape)
        {
            Base = new HkShape((hkpShape*)shape);
        }

        public static implicit operator HkShape(HkListShape shape)
        {
            return shape.Base;
        }
    }
}

namespace Havok
{
    [StructLayout(LayoutKind.Sequential)]
    public partial struct HkConvexShape
    {
        public readonly HkShape Base;
        public unsafe HkConvexShape(string fileName, int shapeIndex)
        {
            Base = new HkShape((hkpShape*)GetConvexShapeFromCompoundShape(fileName, shapeIndex));
        }

        public unsafe HkConvexShape(hkpConvexShape* shape)
        {
            Base = new HkShape((hkpShape*)shape);
        }

        public static implicit operator HkShape(HkConvexShape shape)
        {
            return shape.Base;
        }

        /// <summary>
        /// Read once from Module1 when the type initializes, so later changes to the native default
        /// are not seen here.
        /// </summary>
        public static readonly float DefaultConvexRadius = Module1.hkConvexShapeDefaultRadius;
    }
}

namespace Havok
{
    [StructLayout(LayoutKind.Sequential)]
    public partial struct HkBvCompressedMeshShape
    {
        public readonly HkShape Base;

        public unsafe HkBvCompressedMeshShape(HkGeometry geometry, List<HkConvexShape> shapes, List<Matrix> transforms, HkWeldingType weldingType)
        {
            // initShape gets the geometry, the convex shapes, their transforms and the welding
            // type, and Base wraps the pointer it returns.
            Base = new HkShape((hkpShape*)initShape(geometry, shapes, transforms, weldingType));
        }

        public unsafe HkBvCompressedMeshShape(hkpBvCompressedMeshShape* shape)
        {
            Base = new HkShape((hkpShape*)shape);
        }

        public static implicit operator HkShape(HkBvCompressedMeshShape shape)
        {
            return shape.Base;
        }
    }
}
