/*
 * Wraps the native break-off-parts utility and the native arrays it works with. The constructor
 * hands the native side a function pointer to breakLogic. When the native side calls it,
 * breakLogic maps both native bodies to managed HkRigidBody objects and asks the limited body's
 * BreakLogicHandler for the result. The instance methods mark or unmark whole entities or single
 * shape keys as breakable, with impulse limits. HkBreakOffPoints and HkArrayUInt32 hold no managed
 * copy: each access reads the native array through the wrapper.
 */
using System;
using System.Runtime.InteropServices;

namespace Havok
{
    public unsafe struct HkBreakOffPoints
    {
        /// <summary>
        /// Not owned by this struct; every copy of the struct points at the same native array.
        /// </summary>
        internal NativeBreakOffPoints* m_points;

        internal HkBreakOffPoints( NativeBreakOffPoints* points )
        {
            m_points = points;
        }

        public int Count
        {
            get
            {
                // Queried from the native side on every read, so the value follows changes made
                // natively.
                return StaticWrapper.hkpBreakOffPoints_getSize( (NativeBreakOffPointView*)m_points );
            }
        }

        public HkBreakOffPointInfo this[int index]
        {
            get
            {
                // The index goes to the native getter as given; no range check is made here.
                return new HkBreakOffPointInfo( StaticWrapper.hkpBreakOffPoints_get( (NativeBreakOffPointView*)m_points, index ) );
            }
        }
    }

    public unsafe class HkBreakOffPartsUtil
    {
        private hkpBreakOffPartsUtil* m_native;
        private InternalBreakPartsDelegate m_breakPartsDelegate;
        /// <summary>
        /// Holding the delegate in a field keeps it reachable for the lifetime of this object. A
        /// function pointer obtained from a delegate does not by itself keep the delegate from
        /// being collected.
        /// </summary>
        private InternalBreakGameLogicDelegate m_breakLogicDelegate;

        /// <summary>
        /// Makes the engine util, which asks breakLogic whenever an impulse passes a limit.
        /// </summary>
        public HkBreakOffPartsUtil()
        {
            m_breakLogicDelegate = breakLogic;
            // The delegate is stored in the field before its function pointer is taken, so it is
            // already referenced when the native util receives the pointer.
            m_native = Module1.hkpBreakOffPartsUtil_new( Marshal.GetFunctionPointerForDelegate( m_breakLogicDelegate ) );
        }

        /// <summary>
        /// Runs when the native util calls back. The maximum impulse arrives as a native compact
        /// float, is converted to a float, and the handler's return value is cast to the native
        /// result enum.
        /// </summary>
        private unsafe hkpBreakOffPartsUtil.BreakOffGameControlResult breakLogic(
            hkpRigidBody* limitedBody, hkpRigidBody* otherBody,
            uint key, hkUFloat8* maxImpulse )
        {
            var lhs = HkRigidBody.FromNative( limitedBody );
            var rhs = HkRigidBody.FromNative( otherBody );

            return (hkpBreakOffPartsUtil.BreakOffGameControlResult)
                lhs.BreakLogicHandler( rhs, key, StaticWrapper.hkUFloat8_getReal( maxImpulse ) );
        }

        internal void RemoveReference()
        {
            // Drops one reference on the native util through the reference-counting base; m_native
            // itself is left unchanged.
            Module1.RemoveReference( (hkReferencedObject*)m_native );
        }

        internal hkpBreakOffPartsUtil* Native
        {
            get
            {
                return m_native;
            }
        }


        /// <summary>
        /// The array is pinned so the garbage collector cannot move it while the native call reads
        /// through the raw pointer. The count is passed as given and is not checked against the
        /// array length here.
        /// </summary>
        public static unsafe void RemoveKeysFromListShape( HkEntity entity, UInt32[] shapeKeys, int count )
        {
            UInt32* pShapeKeys;
            var handle = GCHandle.Alloc( shapeKeys, GCHandleType.Pinned );
            try {
                pShapeKeys = (UInt32*)handle.AddrOfPinnedObject();
                StaticWrapper.hkpBreakOffPartsUtil_removeKeysFromListShape( entity.Native, pShapeKeys, count );
            }
            finally {
                // Freeing in finally releases the pin even if the native call throws.
                handle.Free();
            }
        }

        /// <summary>
        /// Sets an impulse limit for one shape key of the entity, unlike MarkEntityBreakable, which
        /// applies to the whole entity.
        /// </summary>
        public void MarkPieceBreakable( HkEntity entity, uint shapeKey, float maxImpulse )
        {
            StaticWrapper.hkpBreakOffPartsUtil_markPieceBreakable( m_native, entity.Native, shapeKey, maxImpulse );
        }
        public void MarkEntityBreakable( HkEntity entity, float maxImpulse )
        {
            StaticWrapper.hkpBreakOffPartsListener_markEntityBreakable( m_native, entity.Native, maxImpulse );
        }
        public void SetMaxConstraintImpulse( HkEntity entity, float maxConstraintImpulse )
        {
            StaticWrapper.hkpBreakOffPartsListener_setMaxConstraintImpulse( m_native, entity.Native, maxConstraintImpulse );
        }
        public void UnmarkEntityBreakable( HkEntity entity )
        {
            StaticWrapper.hkpBreakOffPartsListener_unmarkEntityBreakable( m_native, entity.Native );
        }

        public void UnmarkPieceBreakable( HkEntity entity, uint shapeKey )
        {
            StaticWrapper.hkpBreakOffPartsListener_unmarkPieceBreakable( m_native, entity.Native, shapeKey );
        }


        private unsafe delegate hkResult* InternalBreakPartsDelegate(
            hkResult* result,
            hkpBreakOffPartsListener.ContactImpulseLimitBreachedEvent* eventArg,
            NativeKeyArray* keysBrokenOffOut, hkpPhysicsSystem* systemOut );

        /// <summary>
        /// The layout must match the callback signature the native util invokes through the pointer
        /// made in the constructor.
        /// </summary>
        private unsafe delegate hkpBreakOffPartsUtil.BreakOffGameControlResult InternalBreakGameLogicDelegate(
            hkpRigidBody* lhs, hkpRigidBody* rhs, uint key, hkUFloat8* limit );
    }

    public unsafe struct HkArrayUInt32
    {
        /// <summary>
        /// Set only from inside the assembly; a default-constructed struct holds a null pointer.
        /// </summary>
        internal NativeKeyArray* m_native;

        public void Clear()
        {
            StaticWrapper.hkArray_uint32_clear( (NativeUInt32Array*)m_native );
        }

        public int Length
        {
            get
            {
                return StaticWrapper.hkArray_uint32_getSize( (NativeUInt32Array*)m_native );
            }
        }

        public unsafe UInt32 this[int index]
        {
            get
            {
                // The native getter returns the element's address. The 32-bit slot is read as
                // Int32 and cast to uint, so the bits are kept: a stored -1 reads back as
                // 4294967295.
                return (uint)*( (Int32*)StaticWrapper.hkArray_uint32_get( (NativeUInt32Array*)m_native, index ) );
            }
            set
            {
                *( (Int32*)StaticWrapper.hkArray_uint32_get( (NativeUInt32Array*)m_native, index ) ) = (Int32)value;
            }
        }
    }
}
