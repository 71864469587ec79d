/*
 * Builds a native convex vertices shape from a vertex array, or wraps an existing one, and exposes
 * it as HkShape. The short constructor uses shrinking and the default convex radius. The native
 * shape is built by initShape from the vertices, count, shrink flag and radius.
 */
using System.Runtime.InteropServices;
using VRageMath;

namespace Havok
{
    public partial struct HkConvexVerticesShape
    {
        public readonly HkShape Base;

        public unsafe HkConvexVerticesShape( Vector3[] verts, int count )
            : this( verts, count, true, HkConvexShape.DefaultConvexRadius )
        {
        }

        public unsafe HkConvexVerticesShape( Vector3[] verts, int count, [MarshalAs(UnmanagedType.U1)] bool shrink, float convexRadius )
        {
            Base = new HkShape( (hkpShape*)initShape( verts, count, shrink, convexRadius ) );
        }

        public unsafe HkConvexVerticesShape( hkpConvexVerticesShape* shape )
        {
            Base = new HkShape( (hkpShape*)shape );
        }

        public static implicit operator HkShape( HkConvexVerticesShape shape )
        {
            return shape.Base;
        }
    }
}
