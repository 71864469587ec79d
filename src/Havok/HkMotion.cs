/*
 * Holds a raw native motion pointer privately; the struct exposes nothing beyond its constructor.
 */
using System.Runtime.InteropServices;
using VRageMath;

namespace Havok
{
    [StructLayout(LayoutKind.Sequential)]
    public struct HkMotion
    {
        private unsafe hkpMotion* Native;
        public unsafe HkMotion(hkpMotion* motion)
        {
            Native = motion;
        }
    }
}
