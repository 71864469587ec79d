using System;
using System.Collections.Generic;
using System.Reflection;

namespace Havok
{
    public abstract partial class HkReferenceBase
    {
        /// <summary>
        /// Live wrappers by native pointer, so one engine object keeps one wrapper. A wrapper stays
        /// here until it lets go of its pointer, so the callbacks it handed the engine stay valid.
        /// </summary>
        private static readonly Dictionary<IntPtr, HkReferenceBase> s_wrappers = new Dictionary<IntPtr, HkReferenceBase>();

        internal unsafe void SetNative(hkReferencedObject* native)
        {
            lock (s_wrappers)
            {
                if (m_native != null && s_wrappers.TryGetValue((IntPtr)m_native, out var old) && old == this)
                    s_wrappers.Remove((IntPtr)m_native);
                m_native = native;
                if (native != null)
                    s_wrappers[(IntPtr)native] = this;
            }
        }

        internal static T Find<T>(IntPtr native) where T : HkReferenceBase
        {
            lock (s_wrappers)
                return s_wrappers.TryGetValue(native, out var wrapper) ? wrapper as T : null;
        }

        /// <summary>
        /// Drops this wrapper's reference to the native object; a second call finds null and does
        /// nothing.
        /// </summary>
        private unsafe void ReleaseNative()
        {
            hkReferencedObject* native = m_native;
            if (native != null)
            {
                SetNative(null);
                Module1.RemoveReference(native);
            }
        }
    }

    public unsafe class HkReferenceObject : HkReferenceBase
    {
        internal hkReferencedObject* m_referencedObject
        {
            get { return m_native; }
            set { SetNative(value); }
        }

        internal IntPtr m_handle
        {
            get { return (IntPtr)m_native; }
            set { SetNative((hkReferencedObject*)value); }
        }

        public IntPtr NativeObject => m_handle;

        public HkReferenceObject()
        {
        }

        /// <summary>
        /// With addReference false the wrapper takes over the reference the creator holds.
        /// </summary>
        internal HkReferenceObject(IntPtr ptr, bool addReference)
        {
            m_handle = ptr;
            if (addReference && ptr != IntPtr.Zero)
                HkReferenceObject_AddReference(ptr);
        }

        public virtual bool IsValid()
        {
            return m_native != null;
        }

        internal static void HkReferenceObject_AddReference(IntPtr ptr)
        {
            Module1.IncrementReference((hkReferencedObject*)ptr);
        }

        /// <summary>
        /// The wrapper of an engine object: the live one, or a new one that holds its own reference
        /// next to the engine's. A zero pointer gives null.
        /// </summary>
        internal static T Get<T>(IntPtr ptr) where T : HkReferenceObject
        {
            if (ptr == IntPtr.Zero)
                return null;
            T wrapper = Find<T>(ptr);
            if (wrapper == null)
            {
                HkReferenceObject_AddReference(ptr);
                wrapper = (T)Activator.CreateInstance(typeof(T), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { ptr }, null);
            }
            return wrapper;
        }
    }

    /// <summary>
    /// A handle to an engine object that the engine itself manages.
    /// </summary>
    public class HkHandle : HkReferenceBase
    {
        public unsafe IntPtr NativeObject => (IntPtr)m_native;

        internal unsafe HkHandle(IntPtr ptr, bool addReference)
        {
            SetNative((hkReferencedObject*)ptr);
            if (addReference && ptr != IntPtr.Zero)
                HkReferenceObject.HkReferenceObject_AddReference(ptr);
        }
    }
}
