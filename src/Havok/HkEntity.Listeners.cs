using System.Runtime.InteropServices;

namespace Havok
{
    /// <summary>
    /// The wrapper's native contact listener: the engine calls the function in its first word with
    /// the listener and the event; the handle word holds the entity's handler.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct HkContactListener
    {
        internal delegate* unmanaged<HkContactListener*, hkpContactPointEvent*, void> ContactPointCallback;
        internal ContactPointHandle Handler;
    }

    /// <summary>
    /// The wrapper's native activation listener: two engine callbacks, then the entity's two actions.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct HkActivationListener
    {
        internal delegate* unmanaged<HkActivationListener*, hkpEntity*, void> EntityActivatedCallback;
        internal delegate* unmanaged<HkActivationListener*, hkpEntity*, void> EntityDeactivatedCallback;
        internal ActionHandle Activated;
        internal ActionHandle Deactivated;
    }

    public unsafe partial class HkEntity
    {
        /// <summary>
        /// Makes both native listeners; the activation listener is registered with the engine entity
        /// at once, the contact listener only while ContactPointCallbackEnabled is true.
        /// </summary>
        private void Init()
        {
            m_contactListener = (HkContactListener*)Module1.AllocateMemory((ulong)sizeof(HkContactListener));
            m_contactListener->ContactPointCallback = &OnNativeContactPoint;
            Module1.InitContactPointHandle(&m_contactListener->Handler);
            Module1.SetContactPointHandler(&m_contactListener->Handler, OnContact);

            m_activationListener = (HkActivationListener*)Module1.AllocateMemory((ulong)sizeof(HkActivationListener));
            m_activationListener->EntityActivatedCallback = &OnNativeActivated;
            m_activationListener->EntityDeactivatedCallback = &OnNativeDeactivated;
            Module1.SetAction(Module1.InitActionHandle(&m_activationListener->Activated), OnActivated);
            Module1.SetAction(Module1.InitActionHandle(&m_activationListener->Deactivated), OnDeactivated);
            if (m_referencedObject != null)
                StaticWrapper.AddActivationListener((hkpEntity*)m_referencedObject, m_activationListener);
        }

        private void disposeUserEntity()
        {
            if (m_contactListener == null)
                return;
            if (m_referencedObject != null)
            {
                ContactPointCallbackEnabled = false;
                StaticWrapper.RemoveActivationListener((hkpEntity*)m_referencedObject, m_activationListener);
            }
            Module1.FreeContactPointHandle(&m_contactListener->Handler);
            Module1.DeallocateMemory(m_contactListener, (ulong)sizeof(HkContactListener));
            Module1.FreeActionHandle(&m_activationListener->Activated);
            Module1.FreeActionHandle(&m_activationListener->Deactivated);
            Module1.DeallocateMemory(m_activationListener, (ulong)sizeof(HkActivationListener));
            m_contactListener = null;
            m_activationListener = null;
        }

        [UnmanagedCallersOnly]
        private static void OnNativeContactPoint(HkContactListener* self, hkpContactPointEvent* e)
        {
            var contactEvent = new HkContactPointEvent(e);
            Module1.GetContactPointHandler(&self->Handler)?.Invoke(ref contactEvent);
        }

        [UnmanagedCallersOnly]
        private static void OnNativeActivated(HkActivationListener* self, hkpEntity* entity)
        {
            Module1.GetAction(&self->Activated)?.Invoke();
        }

        [UnmanagedCallersOnly]
        private static void OnNativeDeactivated(HkActivationListener* self, hkpEntity* entity)
        {
            Module1.GetAction(&self->Deactivated)?.Invoke();
        }
    }

    /// <summary>
    /// A contact point event from the engine, valid only during the callback.
    /// </summary>
    public unsafe struct HkContactPointEvent
    {
        public hkpContactPointEvent* m_native;

        public HkContactPointEvent(hkpContactPointEvent* native)
        {
            m_native = native;
        }
    }

    public partial struct HkCollisionEvent
    {
        private unsafe HkRigidBody GetRigidBody(CallbackSource source)
        {
            return HkRigidBody.FromNative(Module1.hkpCollisionEvent_getBody(m_native, (int)source));
        }
    }
}
