/*
 * Lightweight handle to a native shape batch that is identified only by an int id. Count, GetInfo
 * and SetResult each pass that id, together with a shape index, to native code, so a caller can
 * read each index's grid cell and store a built compressed mesh shape for it.
 */
using VRageMath;
using System.Runtime.InteropServices;

namespace Havok
{
    public struct HkShapeBatch
    {
        private int m_id;

        public HkShapeBatch(int id)
        {
            m_id = id;
        }

        [DllImport("Havok.dll")]
        internal static extern int HkShapeBatch_GetCount(int batchId);
        public int Count { get { return HkShapeBatch_GetCount(m_id); } }

        [DllImport("Havok.dll")]
        internal static extern void HkShapeBatch_GetInfo(
            int batchId,
            int shapeIndex,
            out Vector3I outPos
        );
        public void GetInfo(int shapeIndex, out Vector3I cell)
        {
            HkShapeBatch_GetInfo(m_id, shapeIndex, out cell);
        }

        [DllImport("Havok.dll")]
        internal static extern void HkShapeBatch_SetResult(int batchId, int shapeIndex, System.IntPtr shape);
        public void SetResult(int shapeIndex, HkBvCompressedMeshShape shape)
        {
            HkShapeBatch_SetResult(m_id, shapeIndex, shape.NativeObject);
        }
    }
}
