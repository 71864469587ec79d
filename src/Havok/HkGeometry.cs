/*
 * Owns a native geometry object that is allocated in the constructor, exposes its vertices, and
 * deletes it on explicit disposal. Construction allocates a 32-byte block and initializes it. If
 * initialization throws, the block is freed and the exception is rethrown. The constructor also
 * records the caller's stack. Dispose(true) routes to ReleaseNative, while the finalizer path only
 * prints that recorded stack to the console.
 */
namespace Havok
{
    using System;
    using System.Diagnostics;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;
    using VRageMath;

    public class HkGeometry : IDisposable
    {
        private unsafe hkGeometry* m_native = null;
        #region Allocation Stack Trace
        /// <summary>
        /// Captured at construction and written to the console when the object is finalized rather
        /// than disposed.
        /// </summary>
        private StackTrace m_allocationStack;
        #endregion

        public unsafe hkGeometry* Native
        {
            get
            {
                return this.m_native;
            }
        }

        public unsafe HkGeometry()
        {
            hkGeometry* memory = (hkGeometry*)Module1.AllocateGeometryMemory(32ul);
            try
            {
                if (memory != null)
                {
                    this.m_native = Module1.InitGeometry(memory);
                }
                else
                {
                    this.m_native = null;
                }
            }
            catch
            {
                Module1.FreeGeometry(memory, 32ul);
                throw;
            }
            // Skips one frame so the trace starts at the code that constructed this object, and
            // includes source file information.
            m_allocationStack = new StackTrace(1, true);
        }

        ~HkGeometry()
        {
            Dispose(false);
        }

        unsafe void ReleaseNative()
        {
            hkGeometry* geometry = this.m_native;
            if (geometry != null)
            {
                Module1.DeleteGeometry(geometry, 1u);
            }
            // Cleared so a repeated Dispose fails the null check instead of passing the same
            // pointer to DeleteGeometry twice.
            this.m_native = null;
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
                this.PrintAllocationStack();
            }
        }

        #region Allocation Stack Trace
        void PrintAllocationStack()
        {
            Console.WriteLine(m_allocationStack.ToString());
        }
        #endregion

        public unsafe Vector3 GetVertex(int vertexIndex)
        {
            // The wrapper returned from the native vertex lookup converts implicitly to the
            // declared Vector3 result.
            return new HkVector4Wrapper(Module1.GetGeometryVertex((NativeGeometry*)this.m_native, vertexIndex));
        }

        public unsafe int VertexCount
        {
            get
            {
                return Module1.GetGeometryVertexCount((NativeGeometry*)this.m_native);
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            // Suppressed after release so the finalizer does not also run and print the allocation
            // stack.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
