/*
 * Reads and writes a native contact point in place through Module1. Each getter copies the native
 * value out, and each setter writes into the contact itself.
 */
using VRageMath;

public struct HkContactPoint
{
    unsafe hkContactPoint* m_native;

    public unsafe HkContactPoint(hkContactPoint* native)
    { m_native = native; }

    public unsafe Vector3 Position
    {
        get
        {
            return new HkVector4Wrapper(Module1.GetContactPosition(m_native));
        }
        set
        {
            Module1.CopyFromVector(ref value, Module1.GetContactPosition(m_native));
        }
    }

    public unsafe Vector4 NormalAndDistance
    {
        get
        {
            return new HkVector4Wrapper(Module1.GetContactNormal(m_native));
        }
        set
        {
            // Writes through a different accessor than the getter reads: GetWritableContactNormal
            // rather than GetContactNormal.
            Module1.CopyFromVector(ref value, Module1.GetWritableContactNormal(m_native));
        }
    }

    public unsafe Vector3 Normal
    {
        get
        {
            // Reads the same native vector as NormalAndDistance, but the Vector3 conversion
            // returns only three components.
            return new HkVector4Wrapper(Module1.GetContactNormal(m_native));
        }
    }

    public unsafe float Distance
    {
        get
        {
            return Module1.GetContactDistance(m_native);
        }
        set
        {
            Module1.SetContactDistance(m_native, value);
    }
    }

    public unsafe void Flip()
    {
        Module1.FlipContact(m_native);
    }
    
}
