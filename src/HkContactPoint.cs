using VRageMath;

/// <summary>
/// A view of a native contact. It is valid only while that contact exists.
/// </summary>
public struct HkContactPoint
{
    unsafe hkContactPoint* m_native;

    public unsafe HkContactPoint(hkContactPoint* native)
    { m_native = native; }

    public unsafe Vector3 Position
    {
        get
        {
            hkVector4* hkVector = Module1.GetContactPosition(m_native);
            HkVector4Wrapper wrapper = new HkVector4Wrapper(hkVector);
            Vector3 vector = wrapper;
            return vector;
        }
        set
        {
            hkVector4* vectorPtr = Module1.GetContactPosition(m_native);
            Module1.CopyFromVector(ref value, vectorPtr);
        }
    }

    /// <summary>
    /// Reads go through GetContactNormal, while writes use the separate GetWritableContactNormal
    /// pointer.
    /// </summary>
    public unsafe Vector4 NormalAndDistance
    {
        get
        {
            hkVector4* hkVector = Module1.GetContactNormal(m_native);
            HkVector4Wrapper wrapper = new HkVector4Wrapper(hkVector);
            Vector4 vector = wrapper;
            return vector;

        }
        set
        {
            hkVector4* nativeData = Module1.GetWritableContactNormal(m_native);
            Module1.CopyFromVector(ref value, nativeData);
        }
    }

    /// <summary>
    /// Returns the same native vector as NormalAndDistance, reduced to three components.
    /// </summary>
    public unsafe Vector3 Normal
    {
        get
        {
            hkVector4* hkVector = Module1.GetContactNormal(m_native);
            HkVector4Wrapper wrapper = new HkVector4Wrapper(hkVector);
            Vector3 vector = wrapper;
            return vector;
        }
    }

    /// <summary>
    /// Goes through its own native accessors rather than the fourth component of NormalAndDistance.
    /// </summary>
    public unsafe float Distance
    {
        get
        {
            var dist = Module1.GetContactDistance(m_native);
            return dist;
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
