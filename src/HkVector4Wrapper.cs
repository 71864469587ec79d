/*
 * Wraps a native vector pointer and converts implicitly to Vector3 or Vector4 by copying through
 * Module1.CopyToVector, so each result is a snapshot unaffected by later native changes.
 */
using VRageMath;

internal unsafe struct HkVector4Wrapper
{
    private hkVector4* m_vector;

    public HkVector4Wrapper(hkVector4* hkVector)
    {
        m_vector = hkVector;
    }

    public static implicit operator Vector3(HkVector4Wrapper value)
    {
        Vector3 returnVal = new Vector3();
        Module1.CopyToVector(value.m_vector, ref returnVal);
        return returnVal;
    }

    public static implicit operator Vector4(HkVector4Wrapper value)
    {
        Vector4 returnVal = new Vector4();
        Module1.CopyToVector(value.m_vector, ref returnVal);
        return returnVal;
    }
}
