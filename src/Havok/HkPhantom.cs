/*
 * HkPhantom declares no members; everything comes from HkReferenceObject.
 */
using Havok;
using VRageMath;

namespace Havok
{
    public class HkPhantom : HkReferenceObject
    {
    }
}
