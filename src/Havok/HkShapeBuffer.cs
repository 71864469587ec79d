namespace Havok
{
    using System;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;

    public class HkShapeBuffer : IDisposable
    {
        private unsafe NativeShapeBuffer* m_shapeBuffer;

        ~HkShapeBuffer()
        {
            Dispose(false);
        }

        unsafe void DestroyBuffer()
        {
            Module1.DestroyShapeBuffer(this.m_shapeBuffer);
        }

        /// <summary>
        /// Returns the stored pointer itself, not a copy; disposal passes this same pointer to
        /// DestroyShapeBuffer.
        /// </summary>
        public unsafe NativeShapeBuffer* GetReference()
        {
            return this.m_shapeBuffer;
        }

        /// <summary>
        /// Both branches end in DestroyShapeBuffer on m_shapeBuffer, so finalization takes the same
        /// path as explicit disposal.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                Module1.DestroyShapeBuffer(this.m_shapeBuffer);
            }
            else
            {
                this.DestroyBuffer();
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
}
