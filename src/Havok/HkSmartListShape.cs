/*
 * Wraps a native list shape whose children can be added and removed after creation. Reads run
 * under HkAccessControl.Read, and mutations run under HkAccessControl.Write with accessChildren
 * false, so writes take access to the list but not its children. After changing a child's
 * collision filter info, callers are expected to call Validate. Conversions to and from HkShape
 * and HkBvTreeShape rewrap the same pointer.
 */
using System;
using System.Runtime.InteropServices;
using VRageMath;

namespace Havok
{
    public struct HkSmartListShape
    {
        public const int MaxChildren = 128;

        public HkShape Base;

        [DllImport("Havok.dll")]
        static private extern IntPtr HkSmartListShape_Create(int dummy);

        internal IntPtr NativeObject => Base.NativeObject;

        /// <summary>
        /// A default-constructed struct holds no native object; only this constructor creates one.
        /// It passes dummy to native code unchanged.
        /// </summary>
        public HkSmartListShape(int dummy)
        {
            Base = new HkShape(HkSmartListShape_Create(dummy));
        }

        /// <summary>
        /// Read from native code on each access, so the count reflects adds and removes
        /// immediately.
        /// </summary>
        public int ShapeCount
        {
            get
            {
                using (HkAccessControl.Read(this))
                    return HkSmartListShape_GetShapeCount(NativeObject);
            }
        }

        [DllImport("Havok.dll")]
        private static extern int HkSmartListShape_GetShapeCount(IntPtr instance);

        public void AddShape(HkShape shape)
        {
            using (HkAccessControl.Write(this, accessChildren: false))
                HkSmartListShape_AddShape(NativeObject, shape.NativeObject);
        }

        [DllImport("Havok.dll")]
        private static extern void HkSmartListShape_AddShape(IntPtr instance, IntPtr shape);

        /// <summary>
        /// Returns new iterator for this shape.
        /// </summary>
        /// <param name="buffer">Shape buffer that must be allocated by user in advance.</param>
        /// <returns></returns>
        public HkShapeContainerIterator GetIterator(HkShapeBuffer buffer)
        {
            // The read scope covers only the creation of the iterator. Stepping through it happens
            // after the using block has ended.
            using (HkAccessControl.Read(this))
                return ((HkShape)this).GetContainerWithBuffer(buffer);
        }

        public void RemoveShape(HkShape shape)
        {
            using (HkAccessControl.Write(this, accessChildren: false))
                HkSmartListShape_RemoveShape(NativeObject, shape.NativeObject);
        }

        [DllImport("Havok.dll")]
        private static extern void HkSmartListShape_RemoveShape(IntPtr instance, IntPtr shape);

        /// <summary>
        /// Invoke when any children shapes' collision filter info is modified.
        /// </summary>
        public void Validate()
        {
            using (HkAccessControl.Write(this, accessChildren: false))
                HkSmartListShape_Validate(NativeObject);
        }

        [DllImport("Havok.dll")]
        private static extern void HkSmartListShape_Validate(IntPtr instance);

        // Implicit & Explicit algebra
        public static implicit operator HkShape(HkSmartListShape shape)
            => new HkShape(shape.NativeObject);

        /// <summary>
        /// Lets a smart list be passed wherever an HkBvTreeShape is expected, for example to
        /// iterate it through that wrapper's GetIterator.
        /// </summary>
        public static implicit operator HkBvTreeShape(HkSmartListShape shape)
            => new HkBvTreeShape(shape.NativeObject);

        public static explicit operator HkSmartListShape(HkShape shape)
            => new HkSmartListShape(shape.NativeObject);

        public static explicit operator HkSmartListShape(HkBvTreeShape shape)
            => new HkSmartListShape(shape.NativeObject);

        internal HkSmartListShape(IntPtr ptr)
        {
            Base = new HkShape(ptr);
        }
    }
}
