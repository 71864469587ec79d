/*
 * Exposes a native cylinder shape as an HkShape, either wrapping an existing pointer or taking the
 * pointer GetShapeFromCompoundShape returns for fileName and shapeIndex.
 */
using Havok;
using System.Runtime.InteropServices;
using VRageMath;

namespace Havok
{
    [StructLayout(LayoutKind.Sequential)]
    public partial struct HkCylinderShape
    {
        public readonly HkShape Base;
        public unsafe HkCylinderShape(string fileName, int shapeIndex)
        {
            Base = new HkShape((hkpShape*)((void*)GetShapeFromCompoundShape(fileName, shapeIndex)));
        }

        public unsafe HkCylinderShape(hkpCylinderShape* shape)
        {
            Base = new HkShape((hkpShape*)shape);
        }

        public static implicit operator HkShape(HkCylinderShape shape)
        {
            return shape.Base;
        }
    }
}
