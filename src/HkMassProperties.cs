/*
 * Wraps an 80-byte native mass-properties block that is allocated and initialized in the
 * constructor and freed on explicit disposal. Volume reads and writes the float stored at the
 * start of that block. Finalization takes the empty FinalizeNative path, so only Dispose releases
 * the memory.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

public class HkMassProperties : IDisposable
{
    public unsafe hkMassProperties* m_native = null;
    public unsafe HkMassProperties()
    {
        // The same 80-byte size reaches FreeMassPropertiesMemory here when InitMassProperties
        // throws, and again in ReleaseNative.
        hkMassProperties* memory = (hkMassProperties*)Module1.AllocateMassPropertiesMemory(80ul);
        try
        {
            if (memory != null)
            {
                this.m_native = Module1.InitMassProperties(memory);
            }
            else
            {
                this.m_native = null;
            }
        }
        catch
        {
            // Frees the raw block before rethrowing, so a failed initialization leaves no
            // allocation behind and m_native stays null.
            Module1.FreeMassPropertiesMemory(memory, 80ul);
            throw;
        }
    }

    ~HkMassProperties()
    {
        Dispose(false);
    }

    unsafe void ReleaseNative()
    {
        hkMassProperties* propertiesPointer = this.m_native;
        if (propertiesPointer != null)
        {
            Module1.FreeMassPropertiesMemory(propertiesPointer, 80ul);
            // Nulled after freeing, so a second Dispose skips the free.
            this.m_native = null;
        }
    }

    void FinalizeNative()
    {
    }

    public unsafe float Volume
    {
        get
        {
            // Treats the first four bytes of the native block as the volume.
            return *(float*)this.m_native;
        }
        set
        {
            *(float*)this.m_native = value;
        }
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            this.ReleaseNative();
        }
        else
        {
            this.FinalizeNative();
        }
    }
    #region IDisposable Members

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion
}
