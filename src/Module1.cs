internal partial class Module1 {
    /// <summary>
    /// Reserves a 16-byte, 16-aligned block from the shared bump region in PoolStorage and records
    /// its address in the first 8 bytes of self. Other methods read the block back through those 8
    /// bytes. The matching release rewinds the region to that address, so blocks must be released
    /// in reverse order of allocation.
    /// </summary>
    internal static unsafe NVector* InitNVector(NVector* self, ref VRageMath.Vector3 vec) {
        // Rounds the pointer up to a multiple of 16 by adding 15 and clearing the low four bits.
        // For example, 4100 becomes 4115, which is then masked to 4112; a pointer already at 4112
        // stays at 4112.
        PoolStorage.stackPointer = (uint)(PoolStorage.stackPointer + 15ul) & 4294967280u;
        hkVector4* vector = (hkVector4*)PoolStorage.stackPointer;
        // Advances past the block, so with the example above the next allocation starts its
        // alignment from 4128.
        PoolStorage.stackPointer = (uint)(PoolStorage.stackPointer + 16ul);
        *(long*)self = (long)vector;
        // A Vector3 has no fourth component, so W is written as 0.
        SetVector4Components(vector, vec.X, vec.Y, vec.Z, 0f);
        return self;
    }
    /// <summary>
    /// Same allocation as the Vector3 overload, but all four components are copied, including W.
    /// </summary>
    internal static unsafe NVector* InitNVector(NVector* self, ref VRageMath.Vector4 vec) {
        PoolStorage.stackPointer = (uint)(PoolStorage.stackPointer + 15ul) & 4294967280u;
        hkVector4* vector = (hkVector4*)PoolStorage.stackPointer;
        PoolStorage.stackPointer = (uint)(PoolStorage.stackPointer + 16ul);
        *(long*)self = (long)vector;
        SetVector4Components(vector, vec.X, vec.Y, vec.Z, vec.W);
        return self;
    }
    /// <summary>
    /// Rewinds the region's pointer to the start of this object's block. Every block allocated
    /// after this one is released with it, so releasing out of order discards blocks that are still
    /// in use.
    /// </summary>
    internal static unsafe void ReleaseNVector(NVector* self) {
        PoolStorage.stackPointer = (uint)(*(long*)self);
    }
    /// <summary>
    /// Returns the block address that InitNVector stored in the first 8 bytes of self; self must
    /// have been initialised first.
    /// </summary>
    internal static unsafe hkVector4* GetNVectorPointer(NVector* self) {
        return (hkVector4*)(*(long*)self);
    }
    /// <summary>
    /// Writes into the quaternion block that self already points at, so self must come from one of
    /// the InitNQuaternion overloads.
    /// </summary>
    internal static unsafe void SetNQuaternion(NQuaternion* self, ref VRageMath.Quaternion quat) {
        SetQuaternionComponents((hkQuaternion*)(*(long*)self), quat.X, quat.Y, quat.Z, quat.W);
    }
    /// <summary>
    /// Allocates a 16-byte quaternion block, then fills it with the rotation taken from the matrix.
    /// </summary>
    internal static unsafe NQuaternion* InitNQuaternion(NQuaternion* self, ref VRageMath.Matrix rotationMatrix) {
        PoolStorage.stackPointer = (uint)(PoolStorage.stackPointer + 15ul) & 4294967280u;
        hkQuaternion* quaternionPointer = (hkQuaternion*)PoolStorage.stackPointer;
        PoolStorage.stackPointer = (uint)(PoolStorage.stackPointer + 16ul);
        *(long*)self = (long)quaternionPointer;
        // The block address is stored in self before this call because SetNQuaternion finds its
        // destination by reading self.
        VRageMath.Quaternion quaternion = VRageMath.Quaternion.CreateFromRotationMatrix(rotationMatrix);
        SetNQuaternion(self, ref quaternion);
        return self;
    }
    /// <summary>
    /// Same allocation as the matrix overload, but the quaternion is copied directly without a
    /// conversion.
    /// </summary>
    internal static unsafe NQuaternion* InitNQuaternion(NQuaternion* self, ref VRageMath.Quaternion quat) {
        PoolStorage.stackPointer = (uint)(PoolStorage.stackPointer + 15ul) & 4294967280u;
        hkQuaternion* quaternionPointer = (hkQuaternion*)PoolStorage.stackPointer;
        PoolStorage.stackPointer = (uint)(PoolStorage.stackPointer + 16ul);
        *(long*)self = (long)quaternionPointer;
        SetNQuaternion(self, ref quat);
        return self;
    }
    /// <summary>
    /// Rewinds the region to this quaternion's block and frees everything allocated after it too.
    /// </summary>
    internal static unsafe void ReleaseNQuaternion(NQuaternion* self) {
        PoolStorage.stackPointer = (uint)(*(long*)self);
    }
    internal static unsafe hkQuaternion* GetNQuaternionPointer(NQuaternion* self) {
        return (hkQuaternion*)(*(long*)self);
    }
    /// <summary>
    /// Rewinds the region to the address held in self. Like every release in this group, it assumes
    /// self's block was the most recent one still live.
    /// </summary>
    internal static unsafe void ReleaseNTransform(NTransform* self) {
        PoolStorage.stackPointer = (uint)(*(long*)self);
    }
    internal static unsafe hkTransform* GetNTransformPointer(NTransform* self) {
        return (hkTransform*)(*(long*)self);
    }
    /// <summary>
    /// Same rewind as the other releases, applied to the address held in self.
    /// </summary>
    internal static unsafe void ReleaseNQsTransform(NQsTransform* self) {
        PoolStorage.stackPointer = (uint)(*(long*)self);
    }
    internal static unsafe hkQsTransform* GetNQsTransformPointer(NQsTransform* self) {
        return (hkQsTransform*)(*(long*)self);
    }
    /// <summary>
    /// Same rewind as the other releases, applied to the address held in self.
    /// </summary>
    internal static unsafe void ReleaseNMatrix3(NMatrix3* self) {
        PoolStorage.stackPointer = (uint)(*(long*)self);
    }
    internal static unsafe hkMatrix3* GetNMatrix3Pointer(NMatrix3* self) {
        return (hkMatrix3*)(*(long*)self);
    }
    /// <summary>
    /// Reads each component through its own getter into the caller's quaternion, with no
    /// intermediate copy.
    /// </summary>
    internal static unsafe void ToVRage(hkQuaternion* hkQuaternion, ref VRageMath.Quaternion result) {
        result.X = GetQuaternionX(hkQuaternion);
        result.Y = GetQuaternionY(hkQuaternion);
        result.Z = GetQuaternionZ(hkQuaternion);
        result.W = GetQuaternionW(hkQuaternion);
    }
    /// <summary>
    /// Reads only X, Y and Z, so the native W component is discarded.
    /// </summary>
    internal static unsafe void ToVRage(hkVector4* hkVector, ref VRageMath.Vector3 result) {
        result.X = GetVectorX(hkVector);
        result.Y = GetVectorY(hkVector);
        result.Z = GetVectorZ(hkVector);
    }
    internal static unsafe void ToVRage(hkVector4* hkVector, ref VRageMath.Vector4 result) {
        result.X = GetVectorX(hkVector);
        result.Y = GetVectorY(hkVector);
        result.Z = GetVectorZ(hkVector);
        result.W = GetVectorW(hkVector);
    }
    /// <summary>
    /// Copies only the 3x3 part, and transposes it: native (row, col) goes to result[col, row]. For
    /// example, native (0, 2) lands in result[2, 0]. The fourth row and column of result are left
    /// as they were.
    /// </summary>
    internal static unsafe void ToVRage(hkMatrix3* matrix, ref VRageMath.Matrix result) {
        for (int row = 0; row < 3; row++) {
            for (int col = 0; col < 3; col++) {
                result[col, row] = *GetMatrixElement(matrix, row, col);
            }
        }
    }
    /// <summary>
    /// Starts from the default (all-zero) quaternion, and the getters then overwrite all four
    /// components.
    /// </summary>
    internal static unsafe VRageMath.Quaternion ToVRage(hkQuaternion* hkQuaternion) {
        var result = default(VRageMath.Quaternion);
        ToVRage(hkQuaternion, ref result);
        return result;
    }
    /// <summary>
    /// Returns the native pointer wrapped in an HkVector4Wrapper rather than converting it to a
    /// VRage vector.
    /// </summary>
    internal static unsafe HkVector4Wrapper ToVRage(hkVector4* hkVector) {
        return new HkVector4Wrapper(hkVector);
    }
    /// <summary>
    /// Starts from Identity so that the fourth row and column, which the 3x3 copy leaves untouched,
    /// come out as identity.
    /// </summary>
    internal static unsafe VRageMath.Matrix ToVRage(hkMatrix3* hkMatrix) {
        VRageMath.Matrix result = VRageMath.Matrix.Identity;
        ToVRage(hkMatrix, ref result);
        return result;
    }
    /// <summary>
    /// Builds a VRage matrix from a native rotation-scale-translation transform. It converts the
    /// rotation quaternion to a matrix, multiplies a scale matrix by it, and then writes the
    /// translation.
    /// </summary>
    internal static unsafe void ToVRage(hkQsTransform* transform, ref VRageMath.Matrix result) {
        hkQuaternion* rotation = GetQsRotation(transform);
        var outQuaternion = default(VRageMath.Quaternion);
        ToVRage(rotation, ref outQuaternion);
        VRageMath.Matrix matrix = VRageMath.Matrix.CreateFromQuaternion(outQuaternion);
        VRageMath.Vector3 scale = new HkVector4Wrapper(GetQsScale(transform));
        // The scale matrix is the left operand. Reversing the order changes the result whenever
        // the scale is not uniform.
        result = VRageMath.Matrix.CreateScale(scale) * matrix;
        // The translation is assigned after the multiplication, so it overwrites the translation
        // row and is neither scaled nor rotated.
        VRageMath.Vector3 translation = new HkVector4Wrapper(GetQsTranslation(transform));
        result.Translation = translation;
    }
    /// <summary>
    /// Starts from Identity, although the overload it calls replaces result as a whole.
    /// </summary>
    internal static unsafe VRageMath.Matrix ToVRage(hkQsTransform* transform) {
        VRageMath.Matrix result = VRageMath.Matrix.Identity;
        ToVRage(transform, ref result);
        return result;
    }
    /// <summary>
    /// W is written as 0, matching InitNVector for a Vector3.
    /// </summary>
    internal static unsafe void ToHavok(ref VRageMath.Vector3 vector, hkVector4* result) {
        SetVector4Components(result, vector.X, vector.Y, vector.Z, 0f);
    }
    /// <summary>
    /// Copies all four components, including W.
    /// </summary>
    internal static unsafe void ToHavok(ref VRageMath.Vector4 vector, hkVector4* result) {
        SetVector4Components(result, vector.X, vector.Y, vector.Z, vector.W);
    }
    /// <summary>
    /// Reads matrix[col, row] into native (row, col), the transpose that ToVRage undoes; only the
    /// 3x3 part is copied and the translation is ignored.
    /// </summary>
    internal static unsafe void ToHavok(ref VRageMath.Matrix matrix, hkMatrix3* result) {
        for (int row = 0; row < 3; row++) {
            for (int col = 0; col < 3; col++) {
                *GetMatrixElementRef(result, row, col) = matrix[col, row];
            }
        }
    }
    /// <summary>
    /// Destroys the 32-byte geometry object in place. Bit 0 of flags also frees its memory: flags 1
    /// destroys and frees, while flags 0 only destroys. The same pointer is returned either way.
    /// </summary>
    internal static unsafe void* DeleteGeometry(hkGeometry* self, uint flags) {
        DestroyGeometry(self);
        if ((flags & 1u) != 0u) {
            FreeGeometry((void*)self, 32ul);
        }
        return (void*)self;
    }
    /// <summary>
    /// Packs the option bits into the options block as its initial flag word and returns the same
    /// pointer so calls can be chained.
    /// </summary>
    internal static unsafe hkSerializeUtil.SaveOptions* InitSaveOptions(hkSerializeUtil.SaveOptions* options, hkSerializeUtil.SaveOptionBits bits) {
        InitFlags((PackedIntFour*)options, (int)bits);
        return options;
    }
    /// <summary>
    /// Inverts the request and delegates: useText 0 becomes useBinary 1, and any non-zero useText
    /// becomes useBinary 0.
    /// </summary>
    internal static unsafe hkSerializeUtil.SaveOptions* SaveOptionsUseText(hkSerializeUtil.SaveOptions* options, uint useText) {
        uint useBinary = (uint)(useText == 0u ? 1 : 0);
        SaveOptionsUseBinary(options, useBinary);
        return options;
    }
    /// <summary>
    /// Bit 0 of the flag word marks text output. Binary clears it with a mask of -2 (all bits but
    /// bit 0); for example, flags 3 become 2. Text sets it with 1, leaving the other bits
    /// unchanged.
    /// </summary>
    internal static unsafe hkSerializeUtil.SaveOptions* SaveOptionsUseBinary(hkSerializeUtil.SaveOptions* options, uint useBinary) {
        if (useBinary != 0u) {
            AndFlags((PackedIntFour*)options, -2);
        } else {
            OrFlags((PackedIntFour*)options, 1);
        }
        return options;
    }
    /// <summary>
    /// Initialises the container in place through a pointer cast and returns self for chaining.
    /// </summary>
    internal static unsafe hkRootLevelContainer* InitRootLevelContainer(hkRootLevelContainer* self) {
        InitRootContainer((RootContainerPointer*)self);
        return self;
    }
    /// <summary>
    /// Copies other into self through the same pointer cast and returns self.
    /// </summary>
    internal static unsafe hkRootLevelContainer* CopyRootLevelContainer(hkRootLevelContainer* self, hkRootLevelContainer* other) {
        CopyRootContainer((RootContainerPointer*)self, (RootContainerPointer*)other);
        return self;
    }
    /// <summary>
    /// Destroys the container in place and frees no memory.
    /// </summary>
    internal static unsafe void DestroyRootLevelContainer(hkRootLevelContainer* self) {
        DestroyRootContainer((RootContainerPointer*)self);
    }
    internal static unsafe void DestroyRefVariant(hkRefVariant* self) {
        DestroyRefVariantSlot((RefVariantSlot*)self);
    }
    /// <summary>
    /// Passes the collision event on to the base listener handler B, with self cast to the base
    /// listener type.
    /// </summary>
    internal static unsafe void ForwardContactEventB(Havok.HkContactListener* self, hkpCollisionEvent* collisionEvent) {
        ContactListenerBaseHandlerB((hkpContactListener*)self, collisionEvent);
    }
    /// <summary>
    /// Same forwarding as the B variant, but to base handler A.
    /// </summary>
    internal static unsafe void ForwardContactEventA(Havok.HkContactListener* self, hkpCollisionEvent* collisionEvent) {
        ContactListenerBaseHandlerA((hkpContactListener*)self, collisionEvent);
    }
    /// <summary>
    /// Always fails: it raises a debug assertion and then throws InvalidOperationException, so no
    /// code path returns a result.
    /// </summary>
    internal static unsafe hkResult* BreakOffSubparts(Havok.HkBreakOffListener* self, hkResult* result, hkpBreakOffPartsListener.ContactImpulseLimitBreachedEvent* breachedEvent, hkpPhysicsSystem* bodiesOut) {
        System.Diagnostics.Debug.Fail("Deprecated function, this should not be called");
        throw new System.InvalidOperationException("Deprecated function, this should not be called");
    }
    /// <summary>
    /// Destroys the listener in place through its base type and frees no memory.
    /// </summary>
    internal static unsafe void DestroyBreakOffListener(Havok.HkBreakOffListener* self) {
        DestroyBreakOffPartsListener((hkpBreakOffPartsListener*)self);
    }
    /// <summary>
    /// Frees the managed GC handle stored in self first, so the rigid body is no longer held. If
    /// bit 0 of flags is set, the memory is then deleted as well. Self is returned either way.
    /// </summary>
    internal static unsafe void* DeleteRigidBodyHandle(RigidBodyHandle* self, uint flags) {
        FreeRigidBodyHandle(self);
        if ((flags & 1u) != 0u) {
            delete((void*)self);
        }
        return (void*)self;
    }
    /// <summary>
    /// Allocates 48 bytes and constructs the phantom shape owner in them with the two managed
    /// callbacks. If allocation returns null, the result is null and nothing is constructed.
    /// </summary>
    internal static unsafe hkpPhantomCallbackShape* CreatePhantomCallbackShape(Havok.HkPhantomHandler enterCallback, Havok.HkPhantomHandler leaveCallback) {
        Havok.hkpPhantomCallbackShapeOwner* phantomShapeOwner = (Havok.hkpPhantomCallbackShapeOwner*)AllocateMemory(48ul);
        // Stays false only if the constructor throws. The finally block then returns the 48 bytes
        // before the exception propagates.
        bool constructed = false;
        Havok.hkpPhantomCallbackShapeOwner* shape;
        try {
            if (phantomShapeOwner != null) {
                shape = InitPhantomCallbackShapeOwner(phantomShapeOwner, enterCallback, leaveCallback);
            } else {
                // A null allocation still counts as constructed, so the finally block never tries
                // to free a null block.
                shape = null;
            }
            constructed = true;
        } finally {
            if (!constructed) {
                DeallocateMemory((void*)phantomShapeOwner, 48ul);
            }
        }
        return (hkpPhantomCallbackShape*)shape;
    }
    /// <summary>
    /// Releases the handle's contents, and if bit 0 of flags is set, also frees its 16 bytes; self
    /// is returned either way.
    /// </summary>
    internal static unsafe void* DeleteNativeHandle16(NativeHandle16* self, uint flags) {
        ReleaseNativeHandle16(self);
        if ((flags & 1u) != 0u) {
            FreeNativeHandle16((void*)self, 16ul);
        }
        return (void*)self;
    }
    /// <summary>
    /// Self holds the IntPtr form of a GCHandle. Changing Target on the rebuilt handle struct
    /// changes what the underlying handle refers to, because the struct only wraps the handle
    /// value.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ReferenceBaseHandle* SetReferenceBaseTarget(ReferenceBaseHandle* self, Havok.HkReferenceBase t) {
        // FromIntPtr throws InvalidOperationException when the slot is zero, which is the state
        // the Free methods leave it in.
        var handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(long*)self));
        handle.Target = t;
        return self;
    }
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe GcHandlePointer* SetWeakReferenceTarget(GcHandlePointer* self, System.WeakReference t) {
        var handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(long*)self));
        handle.Target = t;
        return self;
    }
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.WeakReference GetWeakReferenceTarget(GcHandlePointer* self) {
        var handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(long*)self));
        return (System.WeakReference)handle.Target;
    }
    /// <summary>
    /// Allocates a GCHandle with a null target and stores it as a 64-bit value, so Set can later
    /// attach a delegate without allocating again.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe ContactPointHandle* InitContactPointHandle(ContactPointHandle* self) {
        *(long*)self = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(null)).ToInt64();
        return self;
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeContactPointHandle(ContactPointHandle* self) {
        var handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(long*)self));
        handle.Free();
        *(long*)self = 0L;
    }
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ContactPointHandle* SetContactPointHandler(ContactPointHandle* self, Havok.ContactPointEventHandler t) {
        var handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(long*)self));
        handle.Target = t;
        return self;
    }
    [System.Security.SecuritySafeCritical]
    internal static unsafe Havok.ContactPointEventHandler GetContactPointHandler(ContactPointHandle* self) {
        var handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(long*)self));
        return (Havok.ContactPointEventHandler)handle.Target;
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe ActionHandle* InitActionHandle(ActionHandle* self) {
        *(long*)self = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(null)).ToInt64();
        return self;
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeActionHandle(ActionHandle* self) {
        var handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(long*)self));
        handle.Free();
        *(long*)self = 0L;
    }
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ActionHandle* SetAction(ActionHandle* self, System.Action t) {
        var handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(long*)self));
        handle.Target = t;
        return self;
    }
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.Action GetAction(ActionHandle* self) {
        var handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(long*)self));
        return (System.Action)handle.Target;
    }
    /// <summary>
    /// Unlike the other Init methods, this allocates the handle with its target t already set.
    /// </summary>
    internal static unsafe RigidBodyHandle* InitRigidBodyHandle(RigidBodyHandle* self, Havok.HkRigidBody t) {
        *(long*)self = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(t)).ToInt64();
        return self;
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeRigidBodyHandle(RigidBodyHandle* self) {
        var handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(long*)self));
        handle.Free();
        *(long*)self = 0L;
    }
    [System.Security.SecuritySafeCritical]
    internal static unsafe Havok.HkRigidBody GetRigidBody(RigidBodyHandle* self) {
        var handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(long*)self));
        return (Havok.HkRigidBody)handle.Target;
    }
    internal static unsafe Matrix3Handle* InitMatrix3Handle(Matrix3Handle* self) {
        PoolStorage.stackPointer = (uint)(PoolStorage.stackPointer + 15ul) & 4294967280u;
        hkMatrix3* place = (hkMatrix3*)PoolStorage.stackPointer;
        PoolStorage.stackPointer = (uint)(PoolStorage.stackPointer + 48ul);
        void* defaultCtorPtr = (void*)place;
        // The reserved block is passed as the second argument, so the matrix is constructed inside
        // the bump region.
        hkMatrix3* memory = (hkMatrix3*)@new(48ul, defaultCtorPtr);
        hkMatrix3* matrix;
        // The same guard as CreatePhantomCallbackShape: it is still false only if InitMatrix3
        // throws.
        bool constructed = false;
        try {
            if (memory != null) {
                matrix = InitMatrix3(memory);
            } else {
                matrix = null;
            }
            constructed = true;
        } finally {
            if (!constructed) {
                // Runs only on a failed construction and passes the same reserved block back.
                delete((void*)memory, defaultCtorPtr);
            }
        }
        *(long*)self = (long)matrix;
        return self;
    }
    /// <summary>
    /// A zero slot, as left by a null allocation, leaves the region untouched. Otherwise the region
    /// is rewound to the matrix block.
    /// </summary>
    internal static unsafe void ReleaseMatrix3Handle(Matrix3Handle* self) {
        ulong address = (ulong)(*(long*)self);
        if (address != 0ul) {
            PoolStorage.stackPointer = (uint)address;
        }
    }
    /// <summary>
    /// Returns the matrix pointer stored by InitMatrix3Handle, which may be null.
    /// </summary>
    internal static unsafe hkMatrix3* GetMatrix3Pointer(Matrix3Handle* self) {
        return (hkMatrix3*)(*(long*)self);
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe PhantomHandle* InitPhantomHandle(PhantomHandle* self) {
        *(long*)self = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(null)).ToInt64();
        return self;
    }
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreePhantomHandle(PhantomHandle* self) {
        var handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(long*)self));
        handle.Free();
        *(long*)self = 0L;
    }
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe PhantomHandle* SetPhantomHandler(PhantomHandle* self, Havok.HkPhantomHandler t) {
        var handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(long*)self));
        handle.Target = t;
        return self;
    }
    [System.Security.SecuritySafeCritical]
    internal static unsafe Havok.HkPhantomHandler GetPhantomHandler(PhantomHandle* self) {
        var handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(long*)self));
        return (Havok.HkPhantomHandler)handle.Target;
    }
    /// <summary>
    /// Same pattern as InitMatrix3Handle, but with a 16-byte vector block and InitVector4.
    /// </summary>
    internal static unsafe Vector4Handle* InitVector4Handle(Vector4Handle* self) {
        PoolStorage.stackPointer = (uint)(PoolStorage.stackPointer + 15ul) & 4294967280u;
        hkVector4* place = (hkVector4*)PoolStorage.stackPointer;
        PoolStorage.stackPointer = (uint)(PoolStorage.stackPointer + 16ul);
        void* defaultCtorPtr = (void*)place;
        hkVector4* memory = (hkVector4*)@new(16ul, defaultCtorPtr);
        hkVector4* vector;
        bool constructed = false;
        try {
            if (memory != null) {
                vector = InitVector4(memory);
            } else {
                vector = null;
            }
            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*)memory, defaultCtorPtr);
            }
        }
        *(long*)self = (long)vector;
        return self;
    }
    /// <summary>
    /// Skips the rewind when the slot is zero, so a handle whose construction produced null leaves
    /// the region alone.
    /// </summary>
    internal static unsafe void ReleaseVector4Handle(Vector4Handle* self) {
        ulong address = (ulong)(*(long*)self);
        if (address != 0ul) {
            PoolStorage.stackPointer = (uint)address;
        }
    }
    /// <summary>
    /// Returns the stored vector pointer, which may be null.
    /// </summary>
    internal static unsafe hkVector4* GetVector4Pointer(Vector4Handle* self) {
        return (hkVector4*)(*(long*)self);
    }
    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ConstraintHandle* InitConstraintHandle(ConstraintHandle* self) {
        *(long*)self = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(null)).ToInt64();
        return self;
    }
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeConstraintHandle(ConstraintHandle* self) {
        var handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(long*)self));
        handle.Free();
        *(long*)self = 0L;
    }
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ConstraintHandle* SetConstraint(ConstraintHandle* self, Havok.HkConstraint t) {
        var handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(long*)self));
        handle.Target = t;
        return self;
    }
    /// <summary>
    /// A raw 16-byte bump allocation with no wrapper and no initialisation. The caller must pass
    /// the returned address to ReleaseStackVector4 in reverse order of allocation.
    /// </summary>
    internal static unsafe hkVector4* AllocateStackVector4() {
        PoolStorage.stackPointer = (uint)(PoolStorage.stackPointer + 15ul) & 4294967280u;
        ulong adr = PoolStorage.stackPointer;
        PoolStorage.stackPointer = (uint)(PoolStorage.stackPointer + 16ul);
        return (hkVector4*)adr;
    }
    /// <summary>
    /// Rewinds the region to adr, which frees this block and any block allocated after it.
    /// </summary>
    internal static unsafe void ReleaseStackVector4(hkVector4* adr) {
        PoolStorage.stackPointer = (uint)adr;
    }
    /// <summary>
    /// Same 16-byte allocation as the vector, returned as a quaternion pointer.
    /// </summary>
    internal static unsafe hkQuaternion* AllocateStackQuaternion() {
        PoolStorage.stackPointer = (uint)(PoolStorage.stackPointer + 15ul) & 4294967280u;
        ulong adr = PoolStorage.stackPointer;
        PoolStorage.stackPointer = (uint)(PoolStorage.stackPointer + 16ul);
        return (hkQuaternion*)adr;
    }
    internal static unsafe void ReleaseStackQuaternion(hkQuaternion* adr) {
        PoolStorage.stackPointer = (uint)adr;
    }
    /// <summary>
    /// Takes 64 bytes instead of 16, so the next allocation starts 64 bytes after the aligned
    /// start.
    /// </summary>
    internal static unsafe hkTransform* AllocateStackTransform() {
        PoolStorage.stackPointer = (uint)(PoolStorage.stackPointer + 15ul) & 4294967280u;
        ulong adr = PoolStorage.stackPointer;
        PoolStorage.stackPointer = (uint)(PoolStorage.stackPointer + 64ul);
        return (hkTransform*)adr;
    }
    internal static unsafe void ReleaseStackTransform(hkTransform* adr) {
        PoolStorage.stackPointer = (uint)adr;
    }
    /// <summary>
    /// Takes 48 bytes, the same size as a 3x3 matrix block.
    /// </summary>
    internal static unsafe hkQsTransform* AllocateStackQsTransform() {
        PoolStorage.stackPointer = (uint)(PoolStorage.stackPointer + 15ul) & 4294967280u;
        ulong adr = PoolStorage.stackPointer;
        PoolStorage.stackPointer = (uint)(PoolStorage.stackPointer + 48ul);
        return (hkQsTransform*)adr;
    }
    internal static unsafe void ReleaseStackQsTransform(hkQsTransform* adr) {
        PoolStorage.stackPointer = (uint)adr;
    }
    /// <summary>
    /// Takes 48 bytes, matching the size InitMatrix3Handle reserves.
    /// </summary>
    internal static unsafe hkMatrix3* AllocateStackMatrix3() {
        PoolStorage.stackPointer = (uint)(PoolStorage.stackPointer + 15ul) & 4294967280u;
        ulong adr = PoolStorage.stackPointer;
        PoolStorage.stackPointer = (uint)(PoolStorage.stackPointer + 48ul);
        return (hkMatrix3*)adr;
    }
    internal static unsafe void ReleaseStackMatrix3(hkMatrix3* adr) {
        PoolStorage.stackPointer = (uint)adr;
    }
    /// <summary>
    /// Serialises the container by passing its address together with the container's type
    /// information to SaveObject, and returns the caller's result pointer.
    /// </summary>
    internal static unsafe hkResult* SaveRootLevelContainer(hkResult* result, hkRootLevelContainer* container, hkStreamWriter* writer, hkSerializeUtil.SaveOptions options) {
        SaveObject(result, (void*)container, GetRootLevelContainerTypeInfo(), writer, options);
        return result;
    }
    /// <summary>
    /// Destroys the object, and if bit 0 of flags is set, also frees its 8 bytes; self is returned
    /// either way.
    /// </summary>
    internal static unsafe void* DeleteWordSlot23(WordSlot23* self, uint flags) {
        DestroyWordSlot23(self);
        if ((flags & 1u) != 0u) {
            FreeWordSlot23((void*)self, 8ul);
        }
        return (void*)self;
    }
    /// <summary>
    /// Sets up the bump region: an aligned block of size bytes whose start becomes both the base
    /// and the current pointer. Every Init and Allocate method above draws from this region.
    /// </summary>
    internal static unsafe void InitStack(int size, int align) {
        PoolStorage.stackPointer = (uint)_aligned_malloc((ulong)size, (ulong)align);
        PoolStorage.stackBase = PoolStorage.stackPointer;
        PoolStorage.stackSize = size;
    }
    /// <summary>
    /// Frees the block at the base and resets the base and size; the current pointer is not reset
    /// here.
    /// </summary>
    internal static unsafe void FreeStack() {
        _aligned_free((ulong)PoolStorage.stackBase);
        PoolStorage.stackBase = 0u;
        PoolStorage.stackSize = 0;
    }
    /// <summary>
    /// Turns the native message into a string and logs it only when a Log callback is set;
    /// otherwise the message is dropped.
    /// </summary>
    internal static unsafe void errorReport(sbyte* msg, void* userContext) {
        if (Havok.HkBaseSystem.Log != null) {
            Havok.HkBaseSystem.Log(new string(msg));
        }
    }
    /// <summary>
    /// Same as ToVRage, but each component is read with the B getters.
    /// </summary>
    internal static unsafe void ToVRageB(hkQuaternion* hkQuaternion, ref VRageMath.Quaternion result) {
        result.X = GetQuaternionXB(hkQuaternion);
        result.Y = GetQuaternionYB(hkQuaternion);
        result.Z = GetQuaternionZB(hkQuaternion);
        result.W = GetQuaternionWB(hkQuaternion);
    }
    internal static unsafe void ToVRageB(hkVector4* hkVector, ref VRageMath.Vector3 result) {
        result.X = GetVectorXB(hkVector);
        result.Y = GetVectorYB(hkVector);
        result.Z = GetVectorZB(hkVector);
    }
    internal static unsafe void ToVRageB(hkVector4* hkVector, ref VRageMath.Vector4 result) {
        result.X = GetVectorXB(hkVector);
        result.Y = GetVectorYB(hkVector);
        result.Z = GetVectorZB(hkVector);
        result.W = GetVectorWB(hkVector);
    }
    /// <summary>
    /// Same transposed 3x3 copy as ToVRage, leaving the fourth row and column untouched.
    /// </summary>
    internal static unsafe void ToVRageB(hkMatrix3* matrix, ref VRageMath.Matrix result) {
        for (int row = 0; row < 3; row++) {
            for (int col = 0; col < 3; col++) {
                result[col, row] = *GetMatrixElement(matrix, row, col);
            }
        }
    }
    internal static unsafe VRageMath.Quaternion ToVRageB(hkQuaternion* hkQuaternion) {
        var result = default(VRageMath.Quaternion);
        ToVRageB(hkQuaternion, ref result);
        return result;
    }
    internal static unsafe HkVector4Wrapper ToVRageB(hkVector4* hkVector) {
        return new HkVector4Wrapper(hkVector);
    }
    internal static unsafe VRageMath.Matrix ToVRageB(hkMatrix3* hkMatrix) {
        VRageMath.Matrix result = VRageMath.Matrix.Identity;
        ToVRageB(hkMatrix, ref result);
        return result;
    }
    /// <summary>
    /// Same as ToHavok: it uses the shared setter and writes W as 0.
    /// </summary>
    internal static unsafe void ToHavokB(ref VRageMath.Vector3 vector, hkVector4* result) {
        SetVector4Components(result, vector.X, vector.Y, vector.Z, 0f);
    }
    internal static unsafe void ToHavokB(ref VRageMath.Vector4 vector, hkVector4* result) {
        SetVector4Components(result, vector.X, vector.Y, vector.Z, vector.W);
    }
    /// <summary>
    /// Same transposed copy as ToHavok: result[col, row] goes to native (row, col).
    /// </summary>
    internal static unsafe void ToHavokB(ref VRageMath.Matrix matrix, hkMatrix3* result) {
        for (int row = 0; row < 3; row++) {
            for (int col = 0; col < 3; col++) {
                *GetMatrixElementRef(result, row, col) = matrix[col, row];
            }
        }
    }
    /// <summary>
    /// Same as ToVRage, but each component is read with the C getters.
    /// </summary>
    internal static unsafe void ToVRageC(hkQuaternion* hkQuaternion, ref VRageMath.Quaternion result) {
        result.X = GetQuaternionXC(hkQuaternion);
        result.Y = GetQuaternionYC(hkQuaternion);
        result.Z = GetQuaternionZC(hkQuaternion);
        result.W = GetQuaternionWC(hkQuaternion);
    }
    internal static unsafe void ToVRageC(hkVector4* hkVector, ref VRageMath.Vector3 result) {
        result.X = GetVectorXC(hkVector);
        result.Y = GetVectorYC(hkVector);
        result.Z = GetVectorZC(hkVector);
    }
    internal static unsafe void ToVRageC(hkVector4* hkVector, ref VRageMath.Vector4 result) {
        result.X = GetVectorXC(hkVector);
        result.Y = GetVectorYC(hkVector);
        result.Z = GetVectorZC(hkVector);
        result.W = GetVectorWC(hkVector);
    }
    internal static unsafe void ToVRageC(hkMatrix3* matrix, ref VRageMath.Matrix result) {
        for (int row = 0; row < 3; row++) {
            for (int col = 0; col < 3; col++) {
                result[col, row] = *GetMatrixElement(matrix, row, col);
            }
        }
    }
    internal static unsafe VRageMath.Quaternion ToVRageC(hkQuaternion* hkQuaternion) {
        var result = default(VRageMath.Quaternion);
        ToVRageC(hkQuaternion, ref result);
        return result;
    }
    internal static unsafe HkVector4Wrapper ToVRageC(hkVector4* hkVector) {
        return new HkVector4Wrapper(hkVector);
    }
    internal static unsafe VRageMath.Matrix ToVRageC(hkMatrix3* hkMatrix) {
        VRageMath.Matrix result = VRageMath.Matrix.Identity;
        ToVRageC(hkMatrix, ref result);
        return result;
    }
    internal static unsafe void ToHavokC(ref VRageMath.Vector3 vector, hkVector4* result) {
        SetVector4Components(result, vector.X, vector.Y, vector.Z, 0f);
    }
    internal static unsafe void ToHavokC(ref VRageMath.Vector4 vector, hkVector4* result) {
        SetVector4Components(result, vector.X, vector.Y, vector.Z, vector.W);
    }
    internal static unsafe void ToHavokC(ref VRageMath.Matrix matrix, hkMatrix3* result) {
        for (int row = 0; row < 3; row++) {
            for (int col = 0; col < 3; col++) {
                *GetMatrixElementRef(result, row, col) = matrix[col, row];
            }
        }
    }
    /// <summary>
    /// Same as ToVRage, but each component is read with the D getters.
    /// </summary>
    internal static unsafe void ToVRageD(hkQuaternion* hkQuaternion, ref VRageMath.Quaternion result) {
        result.X = GetQuaternionXD(hkQuaternion);
        result.Y = GetQuaternionYD(hkQuaternion);
        result.Z = GetQuaternionZD(hkQuaternion);
        result.W = GetQuaternionWD(hkQuaternion);
    }
    internal static unsafe void ToVRageD(hkVector4* hkVector, ref VRageMath.Vector3 result) {
        result.X = GetVectorXD(hkVector);
        result.Y = GetVectorYD(hkVector);
        result.Z = GetVectorZD(hkVector);
    }
    internal static unsafe void ToVRageD(hkVector4* hkVector, ref VRageMath.Vector4 result) {
        result.X = GetVectorXD(hkVector);
        result.Y = GetVectorYD(hkVector);
        result.Z = GetVectorZD(hkVector);
        result.W = GetVectorWD(hkVector);
    }
    internal static unsafe void ToVRageD(hkMatrix3* matrix, ref VRageMath.Matrix result) {
        for (int row = 0; row < 3; row++) {
            for (int col = 0; col < 3; col++) {
                result[col, row] = *GetMatrixElement(matrix, row, col);
            }
        }
    }
    internal static unsafe VRageMath.Quaternion ToVRageD(hkQuaternion* hkQuaternion) {
        var result = default(VRageMath.Quaternion);
        ToVRageD(hkQuaternion, ref result);
        return result;
    }
    internal static unsafe HkVector4Wrapper ToVRageD(hkVector4* hkVector) {
        return new HkVector4Wrapper(hkVector);
    }
    internal static unsafe VRageMath.Matrix ToVRageD(hkMatrix3* hkMatrix) {
        VRageMath.Matrix result = VRageMath.Matrix.Identity;
        ToVRageD(hkMatrix, ref result);
        return result;
    }
    internal static unsafe void ToHavokD(ref VRageMath.Vector3 vector, hkVector4* result) {
        SetVector4Components(result, vector.X, vector.Y, vector.Z, 0f);
    }
    internal static unsafe void ToHavokD(ref VRageMath.Vector4 vector, hkVector4* result) {
        SetVector4Components(result, vector.X, vector.Y, vector.Z, vector.W);
    }
    internal static unsafe void ToHavokD(ref VRageMath.Matrix matrix, hkMatrix3* result) {
        for (int row = 0; row < 3; row++) {
            for (int col = 0; col < 3; col++) {
                *GetMatrixElementRef(result, row, col) = matrix[col, row];
            }
        }
    }
    /// <summary>
    /// Throws InvalidCastException if the target is not a constraint, and returns null if no
    /// constraint was set.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Havok.HkConstraint GetConstraint(ConstraintHandle* self) {
        var handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(long*)self));
        return (Havok.HkConstraint)handle.Target;
    }
    /// <summary>
    /// Writes each native trace line straight to the console and ignores context.
    /// </summary>
    internal static unsafe void WriteStackTrace(sbyte* text, void* context) {
        System.Console.WriteLine(new string(text));
    }
    /// <summary>
    /// Turns a native assertion into a managed Debug.Fail, and nothing happens when debug asserts
    /// are not compiled in.
    /// </summary>
    internal static unsafe void DebugFail(hkError.Message m, int id, sbyte* description, sbyte* file, int line) {
        // Builds the text from the message kind, the id, a newline and the description. For
        // example, id 42 gives "<kind>: 42" followed by the description on the next line.
        string message = string.Format("{0}: {1}{2}{3}", ((MessageType)m).ToString(), id, System.Environment.NewLine, new string(description));
        string detailedMessage = string.Format("File '{0}', line: {1}", new string(file), line);
        System.Diagnostics.Debug.Fail(message, detailedMessage);
    }
    /// <summary>
    /// Destroys the error handler in place through its base type.
    /// </summary>
    internal static unsafe void DestroyErrorHandler(HkErrorHandler* self) {
        DestroyDefaultError((hkDefaultError*)self);
    }
    /// <summary>
    /// Passes the error object to RemoveReference instead of destroying it directly.
    /// </summary>
    internal static unsafe void DestroyError(hkError* self) {
        RemoveReference((hkReferencedObject*)self);
    }
    /// <summary>
    /// Destroys the slot in place through a pointer cast and frees no memory.
    /// </summary>
    internal static unsafe void DestroyQuadSlotA(QuadSlotA* self) {
        DestroySmallPairA((SmallPairA*)self);
    }
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeReferenceBaseHandle(ReferenceBaseHandle* self) {
        var handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(long*)self));
        handle.Free();
        *(long*)self = 0L;
    }
}
