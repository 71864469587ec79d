/*
 * Builds a native bounding-volume shape from two existing shapes, or wraps one that already
 * exists, and exposes it as an HkShape. The building constructor allocates 56 bytes through
 * Module1, constructs in place, and frees the block only if construction throws. A null allocation
 * gives a Base whose Native is null rather than an exception.
 */
using Havok;
using System.Runtime.InteropServices;

namespace Havok
{
    [StructLayout(LayoutKind.Sequential)]
    public struct HkBvShape
    {
        public readonly HkShape Base;

        public unsafe HkBvShape(HkShape boundingVolumeShape, HkShape childShape, HkReferencePolicy policy)
        {
            hkpBvShape* memory = (hkpBvShape*)Module1.AllocateBvShapeMemory(56UL);
            bool constructed = false;
            hkpBvShape* shape;
            // If InitBvShape throws, constructed is still false, so the block is freed before the
            // exception is rethrown.
            try {
                if (memory != null)
                {
                    shape = Module1.InitBvShape(memory, boundingVolumeShape.Native, childShape.Native);
                }
                else
                {
                    shape = null;
                }
                constructed = true;
            } catch {
                if (!constructed)
                    Module1.FreeBvShapeMemory(memory, 56UL);
                throw;
            }
            Base = new HkShape((hkpShape*)shape);
            // TakeOwnership drops one reference from each input after construction, so the caller
            // gives up the reference it held on both shapes.
            if (policy == HkReferencePolicy.TakeOwnership)
            {
                Module1.RemoveReference((hkReferencedObject*)boundingVolumeShape.Native);
                Module1.RemoveReference((hkReferencedObject*)childShape.Native);
            }
        }

        public unsafe HkBvShape(hkpBvShape* shape)
        {
            Base = new HkShape((hkpShape*)shape);
        }

        public static implicit operator HkShape(HkBvShape shape)
        {
            return shape.Base;
        }
    }
}
