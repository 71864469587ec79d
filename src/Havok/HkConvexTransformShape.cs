/*
 * Wraps a native convex transform shape pointer in an HkShape, which the implicit conversion
 * returns.
 */
namespace Havok
{
    public struct HkConvexTransformShape
    {
        public readonly HkShape Base;

        public unsafe HkConvexTransformShape( hkpConvexTransformShape* shape )
        {
            Base = new HkShape( (hkpShape*)shape );
        }

        public static implicit operator HkShape( HkConvexTransformShape shape )
        {
            return shape.Base;
        }
    }
}
