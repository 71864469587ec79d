/*
 * Base for managed wrappers of native referenced objects, holding the native pointer and a
 * managed-reference link. Explicit Dispose releases the native side through ReleaseNative, while
 * finalization only reports a leak, and only when this instance owns its reference.
 */
namespace Havok
{
    using System;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Diagnostics;

    public abstract partial class HkReferenceBase : IDisposable
    {
        // Fields
        private bool m_ownsReference;
        private unsafe ManagedReference* m_reference;
        protected unsafe hkReferencedObject* m_native;

        /// <summary>
        /// Clears both pointers once the managed reference has been disposed, so both fields read
        /// as null afterward.
        /// </summary>
        internal unsafe void OnManagedReferenceDisposed()
        {
            this.m_native = null;
            this.m_reference = null;
        }

        ~HkReferenceBase()
        {
            Dispose(false);
        }

        void ReportLeak()
        {
            #region Allocation Stack Trace
            // Wrappers that do not own their reference are finalized silently. Owners break into
            // an attached debugger or raise a Debug.Fail assertion.
            if (m_ownsReference)
            {
                if(Debugger.IsAttached)
                    Debugger.Break();
                else
                    Debug.Fail("Memory leak, Dispose() was not called, see allocation stack trace in Output");
            }

            #endregion
        }

        public bool OwnsReference
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_ownsReference;
            }
        }
        public StackTrace CreationStackTrace
        {
            get
            {
                // Always null here, since no creation trace is recorded.
                return null;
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
                this.ReportLeak();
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
