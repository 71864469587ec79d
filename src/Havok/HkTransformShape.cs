/*
 * Wraps a native shape that places a child shape under a transform, built either from a full
 * Matrix or from a translation and a rotation. Transform and ChildShape are read from native code
 * under read access, and casts rewrap the same pointer.
 */
using System.Runtime.InteropServices;
using VRageMath;

namespace Havok
{
    public struct HkTransformShape
    {
        public HkShape Base;

        [DllImport("Havok.dll")]
        static private extern System.IntPtr HkTransformShape_Create(System.IntPtr childShape, Matrix transform);

        [DllImport("Havok.dll")]
        static private extern System.IntPtr HkTransformShape_CreateWithTranslation(System.IntPtr childShape, Vector3 translation, Quaternion rotation);

        [DllImport("Havok.dll")]
        static private extern Matrix HkTransformShape_GetTransform(System.IntPtr instance);

        [DllImport("Havok.dll")]
        static private extern System.IntPtr HkTransformShape_GetChildShape(System.IntPtr instance);

        internal nint NativeObject => Base.NativeObject;

        /// <summary>
        /// The ref arguments are never written to; their values are passed to native code by value.
        /// </summary>
        public HkTransformShape(HkShape childShape, ref Matrix transform)
        {
            Base = new HkShape(HkTransformShape_Create(childShape.NativeObject, transform));
        }

        public HkTransformShape(HkShape childShape, ref Vector3 translation, ref Quaternion rotation)
        {
            Base = new HkShape(HkTransformShape_CreateWithTranslation(childShape.NativeObject, translation, rotation));
        }

        /// <summary>
        /// Returned by value, so changing the result does not change the shape.
        /// </summary>
        public Matrix Transform
        {
            get
            {
                using (HkAccessControl.Read(this))
                    return HkTransformShape_GetTransform(NativeObject);
            }
        }

        public HkShape ChildShape
        {
            get
            {
                using (HkAccessControl.Read(this))
                {
                    // Each call wraps the child pointer in a fresh HkShape value.
                    var ptr = HkTransformShape_GetChildShape(NativeObject);
                    return new HkShape(ptr);
                }
            }
        }

        public static implicit operator HkShape(HkTransformShape shape)
            => new HkShape(shape.NativeObject);

        public static explicit operator HkTransformShape(HkShape shape)
            => new HkTransformShape(shape.NativeObject);

        internal HkTransformShape(System.IntPtr ptr)
        {
            Base = new HkShape(ptr);
        }
    }
}
