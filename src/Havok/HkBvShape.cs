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
            // 56 is the byte size requested for the native shape. FreeBvShapeMemory must receive
            // the same size.
            hkpBvShape* value = (hkpBvShape*)(void*)Module1.AllocateBvShapeMemory(56UL);
            bool flag = false;
            hkpBvShape* array;
            // If InitBvShape throws, flag is still false, so the block is freed before the
            // exception is rethrown.
            try {
                if (value != null)
                {
                    hkpShape* value2 = childShape.Native;
                    hkpShape* value3 = boundingVolumeShape.Native;
                    array = Module1.InitBvShape(value, value3, value2);
                }
                else
                {
                    // A failed allocation yields a null Base instead of an exception.
                    array = null;
                }
                flag = true;
            } catch {
                if (!flag)
                    Module1.FreeBvShapeMemory(value, 56UL);
                throw;
            }
            Base = new HkShape((hkpShape*)array);
            // Only TakeOwnership changes the reference counts of the two given shapes.
            if (policy == HkReferencePolicy.TakeOwnership)
            {
                Module1.RemoveReference((hkReferencedObject*)(void*)boundingVolumeShape.Native);
                Module1.RemoveReference((hkReferencedObject*)(void*)childShape.Native);
            }
        }

        public unsafe HkBvShape(hkpBvShape* shape)
        {
            Base = new HkShape((hkpShape*)(void*)shape);
        }

        public static implicit operator HkShape(HkBvShape shape)
        {
            return shape.Base;
        }
    }
}
