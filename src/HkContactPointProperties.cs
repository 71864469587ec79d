/// <summary>
/// Wraps a native contact point properties pointer read-only. ImpulseApplied casts that same
/// pointer to solver results before reading, and WasUsed queries it directly.
/// </summary>
public struct HkContactPointProperties
{
    unsafe hkpContactPointProperties* m_native;

    public unsafe HkContactPointProperties(hkpContactPointProperties* native)
    {
        m_native = native;
    }

    public unsafe float ImpulseApplied
    {
        get
        {
            return Module1.GetImpulseApplied((hkpSolverResults*)m_native);
        }
    }

    public unsafe bool WasUsed
    {
        get
        {
            return Module1.GetContactWasUsed(m_native);
        }
    }
}
