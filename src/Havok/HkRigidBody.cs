using System;
using System.Runtime.InteropServices;

namespace Havok
{
    public unsafe class HkRigidBody : HkEntity
    {
        /// <summary>
        /// Asked when the engine finds an impulse on this body over a break-off limit: the other
        /// body, the shape key of the piece and the limit.
        /// </summary>
        public Func<HkRigidBody, uint, float, HkBreakOffLogicResult> BreakLogicHandler;

        internal HkRigidBody(IntPtr body)
            : base((hkReferencedObject*)body)
        {
        }

        public new hkpRigidBody* Native => (hkpRigidBody*)m_referencedObject;

        public hkpRigidBody* GetNativeObject()
        {
            return (hkpRigidBody*)m_referencedObject;
        }

        public string GetNativeObjectName()
        {
            return Marshal.PtrToStringUTF8((IntPtr)StaticWrapper.hkpWorldObject_getName((hkpWorldObject*)m_referencedObject));
        }

        /// <summary>
        /// The one wrapper of an engine body; null for a null pointer.
        /// </summary>
        internal static HkRigidBody FromNative(hkpRigidBody* body)
        {
            return Get<HkRigidBody>((IntPtr)body);
        }

        internal static HkRigidBody FromNative(IntPtr body)
        {
            return Get<HkRigidBody>(body);
        }

        internal static HkRigidBody Get(IntPtr body)
        {
            return Get<HkRigidBody>(body);
        }

        /// <summary>
        /// Drops what the wrapper keeps for the body's game logic.
        /// </summary>
        public void Clear()
        {
            BreakLogicHandler = null;
            UserObject = null;
        }

        /// <summary>
        /// A body put back into the world gets its contact listener back when callbacks are on.
        /// </summary>
        internal void OnReaddedToWorld()
        {
            if (ContactPointCallbackEnabled)
                StaticWrapper.AddContactListener((hkpEntity*)m_referencedObject, (hkpContactListener*)m_contactListener);
        }
    }
}
