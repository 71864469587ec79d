/*
 * Wraps a native ragdoll constraint data object. Every angular limit and the friction torque are
 * read from and written to the native instance on each property access, with no managed cache.
 * SetInBodySpaceInternal is the one member that also keeps managed state: it stores the six frame
 * vectors before forwarding them. Cone settings are passed straight through, and the internal
 * constructor adopts an existing native pointer rather than creating one.
 */
using VRageMath;
using System.Runtime.InteropServices;

namespace Havok
{
    public class HkRagdollConstraintData : HkConstraintData
    {
        /// <summary>
        /// Managed copies of the frame last given to SetInBodySpaceInternal. They stay zero vectors
        /// until that method is first called, and no member here refreshes them from native code.
        /// </summary>
        private Vector3 m_twistAxisA;
        private Vector3 m_planeAxisA;
        private Vector3 m_twistAxisB;
        private Vector3 m_planeAxisB;
        private Vector3 m_pivotA;
        private Vector3 m_pivotB;

        /// <summary>
        /// Each limit goes straight to the native object, so a getter returns what native code
        /// currently holds, not a managed copy. Setters do no range or min/max ordering check
        /// before passing the value on.
        /// </summary>
        public float PlaneMinAngularLimit { 
            get { return HkRagdollConstraintData_GetPlaneMinAngularLimit(NativeObject);} 
            set { HkRagdollConstraintData_SetPlaneMinAngularLimit(NativeObject, value);} 
        }
        public float PlaneMaxAngularLimit { 
            get { return HkRagdollConstraintData_GetPlaneMaxAngularLimit(NativeObject);} 
            set { HkRagdollConstraintData_SetPlaneMaxAngularLimit(NativeObject, value);} 
        }
        public float TwistMinAngularLimit { 
            get { return HkRagdollConstraintData_GetTwistMinAngularLimit(NativeObject);} 
            set { HkRagdollConstraintData_SetTwistMinAngularLimit(NativeObject, value);} 
        }
        public float TwistMaxAngularLimit { 
            get { return HkRagdollConstraintData_GetTwistMaxAngularLimit(NativeObject);} 
            set { HkRagdollConstraintData_SetTwistMaxAngularLimit(NativeObject, value);} 
        }  
        public float MaxFrictionTorque { 
            get { return HkRagdollConstraintData_GetMaxFrictionTorque(NativeObject);} 
            set { HkRagdollConstraintData_SetMaxFrictionTorque(NativeObject, value);} 
        }  

        [DllImport("Havok.dll")]
        private static extern float HkRagdollConstraintData_GetPlaneMinAngularLimit(System.IntPtr instance);
        [DllImport("Havok.dll")]
        private static extern void HkRagdollConstraintData_SetPlaneMinAngularLimit(System.IntPtr instance, float value);
        [DllImport("Havok.dll")]
        private static extern float HkRagdollConstraintData_GetPlaneMaxAngularLimit(System.IntPtr instance);
        [DllImport("Havok.dll")]
        private static extern void HkRagdollConstraintData_SetPlaneMaxAngularLimit(System.IntPtr instance, float value);
        [DllImport("Havok.dll")]
        private static extern float HkRagdollConstraintData_GetTwistMinAngularLimit(System.IntPtr instance);
        [DllImport("Havok.dll")]
        private static extern void HkRagdollConstraintData_SetTwistMinAngularLimit(System.IntPtr instance, float value);
        [DllImport("Havok.dll")]
        private static extern float HkRagdollConstraintData_GetTwistMaxAngularLimit(System.IntPtr instance);
        [DllImport("Havok.dll")]
        private static extern void HkRagdollConstraintData_SetTwistMaxAngularLimit(System.IntPtr instance, float value);
        [DllImport("Havok.dll")]
        private static extern float HkRagdollConstraintData_GetMaxFrictionTorque(System.IntPtr instance);
        [DllImport("Havok.dll")]
        private static extern void HkRagdollConstraintData_SetMaxFrictionTorque(System.IntPtr instance, float value);

        [DllImport("Havok.dll")]
        private static extern void HkRagdollConstraintData_SetInBodySpaceInternal(nint instance, Vector3 pivotA, Vector3 pivotB, Vector3 planeAxisA, Vector3 planeAxisB, Vector3 twistAxisA, Vector3 twistAxisB);

        [DllImport("Havok.dll")]
        private static extern void HkRagdollConstraintData_SetAsymmetricConeAngle(nint instance, float coneMin, float coneMax);

        /// <summary>
        /// The bool is marshalled as a single byte (I1) rather than the default four-byte Win32
        /// BOOL, so one byte crosses the boundary.
        /// </summary>
        [DllImport("Havok.dll")]
        private static extern void HkRagdollConstraintData_SetConeLimitStabilization(nint instance, [MarshalAs(UnmanagedType.I1)] bool enable);

        /// <summary>
        /// Stores all six vectors first, then forwards the same values in the same order: pivots,
        /// plane axes, twist axes. Callers must keep that order, because every parameter is a
        /// Vector3 and a swap still compiles.
        /// </summary>
        public void SetInBodySpaceInternal(Vector3 pivotA, Vector3 pivotB, Vector3 planeAxisA, Vector3 planeAxisB, Vector3 twistAxisA, Vector3 twistAxisB)
        {
            m_pivotA = pivotA;
            m_pivotB = pivotB;
            m_planeAxisA = planeAxisA;
            m_planeAxisB = planeAxisB;
            m_twistAxisA = twistAxisA;
            m_twistAxisB = twistAxisB;
            HkRagdollConstraintData_SetInBodySpaceInternal(NativeObject, m_pivotA, m_pivotB, m_planeAxisA, m_planeAxisB, m_twistAxisA, m_twistAxisB);
        }

        /// <summary>
        /// Passes coneMin and coneMax to native code unchanged, with no managed check that coneMin
        /// does not exceed coneMax.
        /// </summary>
        public void SetAsymmetricConeAngle(float coneMin, float coneMax)
        {
            HkRagdollConstraintData_SetAsymmetricConeAngle(NativeObject, coneMin, coneMax);
        }
        public void SetConeLimitStabilization(bool enable)
        {
            HkRagdollConstraintData_SetConeLimitStabilization(NativeObject, enable);
        }

        /// <summary>
        /// Adopts an existing native pointer. It sets the inherited handle and then calls
        /// HkReferenceObject_AddReference on it, so this wrapper takes its own reference in
        /// addition to whatever the caller holds.
        /// </summary>
        internal HkRagdollConstraintData(System.IntPtr data)
        {
            m_handle = data;
            HkReferenceObject.HkReferenceObject_AddReference(m_handle);
        }

    }
}
