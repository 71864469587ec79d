/*
 * Managed wrappers for native constraint data. The fixed and hinge constructors allocate a native
 * block, run the native constructor inside it, and store the result as the referenced object.
 * Nested try/finally blocks free the raw block if construction throws, and dispose the base if
 * anything in the constructor fails.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Havok
{
    public unsafe class HkConstraintData : HkReferenceObject
    {
        public hkpConstraintData* Native { get { return (hkpConstraintData*)m_referencedObject; } }

        public HkConstraintData()
        {
        }

        /// <summary>
        /// The attribute lets this method observe corrupted-state exceptions such as native access
        /// violations, which .NET Framework otherwise does not deliver to managed handlers. Both
        /// branches forward the flag to the base unchanged.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose( [MarshalAs( UnmanagedType.U1 )] bool disposing )
        {
            if( disposing ) {
                base.Dispose( true );
            }
            else {
                base.Dispose( false );
            }
        }
    }

    public unsafe class HkFixedConstraintData : HkConstraintData
    {
        public HkFixedConstraintData()
        {
            var passed = false;
            try {
                // The same size goes to the matching free call below, so the two numbers must be
                // changed together.
                var memory = (hkpFixedConstraintData*)StaticWrapper.hkpFixedConstraintData_alloc( 224UL );
                var constructed = false;
                try {
                    // A null allocation leaves the referenced object null without throwing.
                    m_referencedObject = memory != null ? (hkReferencedObject*)StaticWrapper.hkpFixedConstraintData_ctor( memory ) : null;
                    constructed = true;
                }
                finally {
                    // The block is freed only when the native constructor threw; after success it
                    // belongs to m_referencedObject.
                    if( !constructed ) {
                        StaticWrapper.hkpFixedConstraintData_free( memory, 224UL );
                    }
                }

                passed = true;
            }
            finally {
                if( !passed ) {
                    // Reached only on failure, so the base releases whatever it already holds
                    // before the exception leaves the constructor.
                    base.Dispose( true );
                }
            }
        }

        public hkpFixedConstraintData* Native { get { return (hkpFixedConstraintData*)m_referencedObject; } }
    }

    public unsafe class HkHingeConstraintData : HkConstraintData
    {
        public HkHingeConstraintData()
        {
            var passed = false;
            try {
                // Same allocate, construct and clean-up pattern as the fixed constraint, with
                // hinge-specific native calls.
                var memory = (hkpHingeConstraintData*)StaticWrapper.hkpHingeConstraintData_alloc( 224UL );
                var constructed = false;
                try {
                    m_referencedObject = memory != null ? (hkReferencedObject*)StaticWrapper.hkpHingeConstraintData_ctor( memory ) : null;
                    constructed = true;
                }
                finally {
                    if( !constructed ) {
                        StaticWrapper.hkpHingeConstraintData_free( memory, 224UL );
                    }
                }

                passed = true;
            }
            finally {
                if( !passed ) {
                    base.Dispose( true );
                }
            }
        }

        public hkpHingeConstraintData* Native { get { return (hkpHingeConstraintData*)m_referencedObject; } }
    }
}
