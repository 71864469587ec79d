using System;

namespace Havok
{
    // A simple wrapper for bvtree shape that allows for iteration
    public struct HkBvTreeShape
    {
        /// <summary>
        /// The only state is the wrapped shape. Casts in and out reuse the same native pointer and
        /// create no new native object.
        /// </summary>
        public HkShape Base;

        internal IntPtr NativeObject => Base.NativeObject;

        /// <summary>
        /// Returns new iterator for this shape.
        /// </summary>
        /// <param name="buffer">Shape buffer that must be allocated by user in advance.</param>
        /// <returns></returns>
        public HkShapeContainerIterator GetIterator(HkShapeBuffer buffer)
        {
            // Read access is held only while the iterator is created, and it is released when the
            // method returns.
            using (HkAccessControl.Read(this))
                return ((HkShape)this).GetContainerWithBuffer(buffer);
        }

        /// <summary>
        /// Implicit operator for making this shape into HkShape.
        /// It reinterprets this bvtree shape as regular shape.
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        public static implicit operator HkShape(HkBvTreeShape shape)
            => new HkShape(shape.NativeObject);

        /// <summary>
        /// No type check is made; the pointer is rewrapped as is.
        /// </summary>
        public static explicit operator HkBvTreeShape(HkShape shape)
            => new HkBvTreeShape(shape.NativeObject);

        internal HkBvTreeShape(IntPtr ptr)
        {
            Base = new HkShape(ptr);
        }
    }
}
