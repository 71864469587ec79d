/*
 * Managed wrapper of a native physics entity. It raises Activated, Deactivated and
 * ContactPointCallback events and exposes collision quality, contact callback delay and a
 * managed-only user object. Contact events reach managed code only while
 * ContactPointCallbackEnabled is true, which adds or removes m_contactListener on the native
 * entity. Both constructors run Init and dispose the base if Init throws. Disposal runs
 * disposeUserEntity before the base releases the native object.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Havok
{
    public unsafe partial class HkEntity : HkReferenceObject
    {
        /// <summary>
        /// Tracks whether the listener is currently attached, so the setter calls add or remove
        /// only on a real change.
        /// </summary>
        private bool m_contactListenerEnabled;
        /// <summary>
        /// Held only on the managed side and never passed to the native entity.
        /// </summary>
        private object m_userObject;

        protected HkActivationListener* m_activationListener;
        protected HkContactListener* m_contactListener;

        /// <summary>
        /// Raises with this entity as the sender, whereas the protected raise_ methods take the
        /// entity as an argument.
        /// </summary>
        private void OnActivated()
        {
            HkEntityHandler handler = Activated;
            if( handler != null ) {
                handler(this);
            }
        }

        private void OnDeactivated()
        {
            HkEntityHandler handler = Deactivated;
            if( handler != null ) {
                handler(this);
            }
        }

        /// <summary>
        /// The event is passed by reference, so handlers see the same struct instance and any
        /// change they make to it.
        /// </summary>
        private void OnContact(ref HkContactPointEvent e)
        {
            ContactPointEventHandler handler = ContactPointCallback;
            if( handler != null ) {
                handler(ref e);
            }
        }

        public event HkEntityHandler Activated;
        protected void raise_Activated(HkEntity entity)
        {
            HkEntityHandler handler = Activated;
            if( handler != null ) {
                handler(entity);
            }
        }

        public event HkEntityHandler Deactivated;
        protected void raise_Deactivated(HkEntity entity)
        {
            HkEntityHandler handler = Deactivated;
            if( handler != null ) {
                handler(entity);
            }
        }

        public event ContactPointEventHandler ContactPointCallback;
        protected void raise_ContactPointCallback(ref HkContactPointEvent e)
        {
            ContactPointEventHandler handler = ContactPointCallback;
            if( handler != null ) {
                handler(ref e);
            }
        }

        // for internal use
        // ownership of referencedObject is passed to this object
        public HkEntity( hkReferencedObject* referencedObject )
        {
            var passed = false;
            try {
                m_referencedObject = referencedObject;
                Init();
                passed = true;
            } finally {
                if( !passed ) {
                    base.Dispose( true );
                }
            }
        }

        /// <summary>
        /// Init runs without a native pointer set here.
        /// </summary>
        public HkEntity()
        {
            var passed = false;
            try {
                Init();
                passed = true;
            } finally {
                if( !passed ) {
                    base.Dispose( true );
                }
            }
        }

        /// <summary>
        /// Determines whether the this object notifies on contact point events.
        /// </summary>
        public bool ContactPointCallbackEnabled
        {
            set
            {
                // Setting true twice adds the listener only once, and setting false when it is not
                // attached calls nothing.
                if( m_contactListenerEnabled != value ) {
                    m_contactListenerEnabled = value;
                    if( value ) {
                        StaticWrapper.AddContactListener( (hkpEntity*)m_referencedObject, (hkpContactListener*)m_contactListener );
                    }
                    else {
                        StaticWrapper.RemoveContactListener( (hkpEntity*)m_referencedObject, (hkpContactListener*)m_contactListener );
                    }
                }
            }

            get
            {
                return m_contactListenerEnabled;
            }
        }

        /// <summary>
        /// Gets or sets the collidable quality type.
        /// Higher quality types penetrates less but are more expensive to simulate.
        /// </summary>
        public HkCollidableQualityType Quality
        {
            set
            {
                // Quality lives on the entity's collidable, so both accessors first fetch the
                // collidable from the world object.
                StaticWrapper.hkpCollidable_setQualityType(
                    StaticWrapper.hkpWorldObject_getCollidable( (hkpWorldObject*)m_referencedObject ),
                    (hkpCollidableQualityType)value
                    );
            }
            get
            {
                return (HkCollidableQualityType)StaticWrapper.hkpCollidable_getQualityType(
                    StaticWrapper.hkpWorldObject_getCollidable( (hkpWorldObject*)m_referencedObject ) );
            }
        }

        public hkpEntity* Native { get { return (hkpEntity*)m_referencedObject; } }

        public int ContactPointCallbackDelay
        {
            set
            {
                // The value is cast to 16 bits without a check, so 70000 is stored as 4464.
                StaticWrapper.hkpEntity_setContactPointCallbackDelay( (hkpEntity*)m_referencedObject, (UInt16)value );
            }
            get
            {
                return StaticWrapper.hkpEntity_getContactPointCallbackDelay( (hkpEntity*)m_referencedObject );
            }
        }

        public object UserObject
        {
            set
            {
                // Any object, including null, is kept as given.
                m_userObject = value;
            }
            get
            {
                return m_userObject;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose( [MarshalAs( UnmanagedType.U1 )] bool disposing )
        {
            if( disposing ) {
                try {
                    // Kept in try so the base disposal still runs if user clean-up throws.
                    disposeUserEntity();
                }
                finally {
                    base.Dispose( true );
                }
            }
            else {
                // The finalizer path skips disposeUserEntity and only lets the base release its
                // native object.
                base.Dispose( false );
            }
        }

        /// <summary>
        /// Signature for native contact point callbacks, which receive a pointer to the native
        /// event.
        /// </summary>
        private unsafe delegate void InternalContactPointEventHandler( hkpContactPointEvent* eventArg );
    }
}
