/*
 * Wraps a native breakable body and relays its native notifications into .NET events. A body gets
 * its handle either from a native pointer given to the internal constructor or, after Allocate,
 * from Initialize. InitListener registers five callbacks once a handle exists. Each callback wraps
 * the native pointer it receives in a managed object and raises the matching event only if it has
 * subscribers. The rigid body is fetched from native code on every request rather than cached, and
 * the shape setter and Clear both work on it around their native step.
 */
using System;
using VRageMath;

namespace Havok
{
    public class HkdBreakableBody : HkReferenceObject
    {

        /// <summary>
        /// Native code keeps these callbacks, so the delegates passed to InitListener are kept in
        /// m_listenerCallbacks while the listener exists.
        /// </summary>
        internal delegate void CallBodyReplacedEvent(IntPtr replaceBodyEvent);
        internal delegate void CallBreakableBodyEvent(IntPtr breakableBody);

        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern IntPtr HkdBreakableBody_Create(IntPtr breakableShape, IntPtr body, IntPtr world, VRageMath.Matrix matrix);
        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern IntPtr HkdBreakableBody_InitListener(IntPtr instance, CallBodyReplacedEvent beforeReplaceBody, CallBodyReplacedEvent afterReplaceBody, CallBreakableBodyEvent bodyAddedToWorld, CallBreakableBodyEvent beforeControllerOperation, CallBreakableBodyEvent afterControllerOperation);
        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern IntPtr HkdBreakableBody_GetBreakableShape(IntPtr instance);
        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern void HkdBreakableBody_SetBreakableShape(IntPtr instance, IntPtr breakableShape);
        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern void HkdBreakableBody_Clear(IntPtr instance, IntPtr listener);
        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern bool HkdBreakableBody_ConnectToWorld(IntPtr instance, IntPtr world, float distance);
        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern IntPtr HkdBreakableBody_GetRigidBody(IntPtr instance);
        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern IntPtr HkdBreakableBody_Initialize(IntPtr bInfo, IntPtr rigidBody);
        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern void HkdBreakableBody_RemoveConnection(IntPtr instance, IntPtr connection);
        [System.Runtime.InteropServices.DllImport("Havok.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern void HkdBreakableBody_SetFixedConnectivity(IntPtr instance, IntPtr connectivity);


        /// <summary>
        /// Native listener handle from HkdBreakableBody_InitListener; Clear passes it back to the
        /// native clear call, and it stays zero until a listener has been registered.
        /// </summary>
        private IntPtr Listener;
        /// <summary>
        /// Replaced, not added to, on each InitListener call, so only the latest set of callbacks
        /// is held.
        /// </summary>
        private Delegate[] m_listenerCallbacks;

        /// <summary>
        /// Requires a non-zero handle as well as the base check, so an instance from Allocate
        /// reports invalid until Initialize stores a handle.
        /// </summary>
        public override bool IsValid() { return m_handle != IntPtr.Zero && base.IsValid(); }

        /// <summary>
        /// The constructor's InitListener call registers nothing here because the handle is zero;
        /// call Initialize afterwards to create the native body and register the listener.
        /// </summary>
        public static HkdBreakableBody Allocate() // allocate object without filling fields
        {
            return new HkdBreakableBody(IntPtr.Zero);
        }

        public HkdBreakableShape BreakableShape
        {
            get
            {
                IntPtr shape = HkdBreakableBody_GetBreakableShape(NativeObject);
                return HkReferenceObject.Get<HkdBreakableShape>(shape);
            }
            set
            {
                // OnReaddedToWorld runs only after the native shape swap; a null value throws
                // before any native call is made.
                HkdBreakableBody_SetBreakableShape(NativeObject, value.NativeObject); GetRigidBody().OnReaddedToWorld();
            }
        }

        /// <summary>
        /// Raised from the callbacks built in InitListener: the replace events receive a new
        /// HkdReplaceBodyEvent by ref, and the other three receive the body wrapper looked up from
        /// the native pointer.
        /// </summary>
        public event BreakableBodyReplaced BeforeReplaceBody;
        public event BreakableBodyReplaced AfterReplaceBody;
        public event BreakableBodyAdded BodyAddedToWorld;
        public event BeforeBodyControllerOperation BeforeControllerOperation;
        public event AfterBodyControllerOperation AfterControllerOperation;

        /// <summary>
        /// The rigid body is cleared first, then the native body is cleared together with the
        /// stored listener handle.
        /// </summary>
        public void Clear() { GetRigidBody().Clear(); HkdBreakableBody_Clear(NativeObject, Listener); }
        public bool ConnectToWorld(HkWorld world, float distance) { return HkdBreakableBody_ConnectToWorld(NativeObject, world.NativeObject, distance); }

        public HkRigidBody GetRigidBody()
        {
            IntPtr body = HkdBreakableBody_GetRigidBody(NativeObject);
            return HkRigidBody.Get(body);
        }

        public void Initialize(HkdBreakableBodyInfo bInfo, HkRigidBody rigidBody)
        {
            // The handle must be stored before InitListener runs, since InitListener registers
            // nothing while the handle is zero.
            m_handle = HkdBreakableBody_Initialize(bInfo.NativeObject, rigidBody.NativeObject);
            InitListener();
        }

        public void RemoveConnection(HkdConnection connection) { HkdBreakableBody_RemoveConnection(NativeObject, connection.NativeObject); }

        public void SetFixedConnectivity(HkdFixedConnectivity connectivity) { HkdBreakableBody_SetFixedConnectivity(NativeObject, connectivity.NativeObject); }

        public void ClearListener()
        {
        }

        /// <summary>
        /// Each conversion makes a native call through GetRigidBody; converting a null body throws.
        /// </summary>
        public static implicit operator HkRigidBody(HkdBreakableBody body) { return body.GetRigidBody(); }

        /// <summary>
        /// Registers the listener at once when ptr is non-zero; with a zero ptr, as from Allocate,
        /// registration waits for Initialize.
        /// </summary>
        internal HkdBreakableBody(IntPtr ptr) : base(ptr, false)
        {
            InitListener();
        }


        public void InitListener()
        {
            // Makes the call a no-op for a zero handle.
            if(NativeObject != IntPtr.Zero)
            {


                // Each replace callback wraps the native event pointer in a new
                // HkdReplaceBodyEvent and passes it by ref, but only when the event has
                // subscribers.
                CallBodyReplacedEvent beforeReplace = (ptr) => { var evnt = new HkdReplaceBodyEvent(ptr); if (BeforeReplaceBody != null) BeforeReplaceBody(ref evnt); }, afterReplace = (ptr) => { var evnt = new HkdReplaceBodyEvent(ptr);  if (AfterReplaceBody != null) AfterReplaceBody(ref evnt); };
                CallBreakableBodyEvent added = (ptr) => { if (BodyAddedToWorld != null) BodyAddedToWorld(HkReferenceObject.Get<HkdBreakableBody>(ptr)); }, beforeOperation = (ptr) => { if (BeforeControllerOperation != null) BeforeControllerOperation(HkReferenceObject.Get<HkdBreakableBody>(ptr)); }, afterOperation = (ptr) => { if (AfterControllerOperation != null) AfterControllerOperation(HkReferenceObject.Get<HkdBreakableBody>(ptr)); };
                m_listenerCallbacks = new Delegate[] { beforeReplace, afterReplace, added, beforeOperation, afterOperation };
                // Registers the same five delegates held in the array, in the parameter order the
                // native signature declares; a second call returns a new listener handle that
                // overwrites the old one.
                Listener = HkdBreakableBody_InitListener(NativeObject, beforeReplace, afterReplace, added, beforeOperation, afterOperation);
            }
        }

    }
}
