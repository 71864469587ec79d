// Declarations of the engine functions that Module1 calls (outside code: the engine stand-in in
// havok.c, built into Havok.dll). Where one engine function stands under several names, each name
// is declared with the same entry point. Plain memory reads of the engine's vector, quaternion and
// transform blocks (4 floats each, a matrix as 3 columns) are one-line bodies.
using System.Runtime.InteropServices;
using VRageMath;

internal unsafe partial class Module1
{
    private const string Engine = "Havok.dll";

    [DllImport(Engine, EntryPoint = "hkBaseSystem_init")] internal static extern void hkBaseSystem_init(System.IntPtr errorReport, void* errorReportObject);

    // memory
    [DllImport(Engine, EntryPoint = "hk_allocate")] internal static extern void* AllocateMemory(ulong size);
    [DllImport(Engine, EntryPoint = "hk_deallocate")] internal static extern void DeallocateMemory(void* memory, ulong size);
    [DllImport(Engine, EntryPoint = "hk_free")] internal static extern void delete(void* memory);
    [DllImport(Engine, EntryPoint = "hk_alignedMalloc")] internal static extern ulong _aligned_malloc(ulong size, ulong align);
    [DllImport(Engine, EntryPoint = "hk_alignedFree")] internal static extern void _aligned_free(ulong address);
    /// <summary>Placement new: the object is built at place.</summary>
    internal static void* @new(ulong size, void* place) => place;
    /// <summary>Placement delete: the memory stays with its owner.</summary>
    internal static void delete(void* memory, void* place) { }

    // reference counts
    [DllImport(Engine, EntryPoint = "hkReferencedObject_addReference")] internal static extern void IncrementReference(hkReferencedObject* o);
    [DllImport(Engine, EntryPoint = "hkReferencedObject_removeReference")] internal static extern void RemoveReference(hkReferencedObject* o);
    [DllImport(Engine, EntryPoint = "hkReferencedObject_getReferenceCount")] internal static extern int GetReferenceCount(hkReferencedObject* o);

    // math
    [DllImport(Engine, EntryPoint = "hkVector4f_setComponents")] internal static extern void SetVector4Components(hkVector4* v, float x, float y, float z, float w);
    [DllImport(Engine, EntryPoint = "hkVector4f_setComponents")] internal static extern void SetQuaternionComponents(hkQuaternion* q, float x, float y, float z, float w);
    [DllImport(Engine, EntryPoint = "hkVector4f_setXYZ")] internal static extern void CopyFromVector(ref Vector3 value, hkVector4* v);
    [DllImport(Engine, EntryPoint = "hkVector4f_set")] internal static extern void CopyFromVector(ref Vector4 value, hkVector4* v);
    [DllImport(Engine, EntryPoint = "hkVector4f_set")] internal static extern void hkVector4f_Set(ref Vector4 value, hkVector4f* v);
    [DllImport(Engine, EntryPoint = "hkVector4f_setZero")] internal static extern hkVector4* InitVector4(hkVector4* v);
    [DllImport(Engine, EntryPoint = "hkMatrix3_setIdentity")] internal static extern hkMatrix3* InitMatrix3(hkMatrix3* m);
    [DllImport(Engine, EntryPoint = "hkTransformf_toMatrix")] internal static extern void hkTransformf_ToMatrix(hkTransformf* t, ref Matrix m);
    internal static void CopyToVector(hkVector4* v, ref Vector3 result) => result = *(Vector3*)v;
    internal static void CopyToVector(hkVector4* v, ref Vector4 result) => result = *(Vector4*)v;
    internal static float GetVectorX(hkVector4* v) => ((float*)v)[0];
    internal static float GetVectorY(hkVector4* v) => ((float*)v)[1];
    internal static float GetVectorZ(hkVector4* v) => ((float*)v)[2];
    internal static float GetVectorW(hkVector4* v) => ((float*)v)[3];
    internal static float GetVectorXB(hkVector4* v) => ((float*)v)[0];
    internal static float GetVectorYB(hkVector4* v) => ((float*)v)[1];
    internal static float GetVectorZB(hkVector4* v) => ((float*)v)[2];
    internal static float GetVectorWB(hkVector4* v) => ((float*)v)[3];
    internal static float GetVectorXC(hkVector4* v) => ((float*)v)[0];
    internal static float GetVectorYC(hkVector4* v) => ((float*)v)[1];
    internal static float GetVectorZC(hkVector4* v) => ((float*)v)[2];
    internal static float GetVectorWC(hkVector4* v) => ((float*)v)[3];
    internal static float GetVectorXD(hkVector4* v) => ((float*)v)[0];
    internal static float GetVectorYD(hkVector4* v) => ((float*)v)[1];
    internal static float GetVectorZD(hkVector4* v) => ((float*)v)[2];
    internal static float GetVectorWD(hkVector4* v) => ((float*)v)[3];
    internal static float GetQuaternionX(hkQuaternion* q) => ((float*)q)[0];
    internal static float GetQuaternionY(hkQuaternion* q) => ((float*)q)[1];
    internal static float GetQuaternionZ(hkQuaternion* q) => ((float*)q)[2];
    internal static float GetQuaternionW(hkQuaternion* q) => ((float*)q)[3];
    internal static float GetQuaternionXB(hkQuaternion* q) => ((float*)q)[0];
    internal static float GetQuaternionYB(hkQuaternion* q) => ((float*)q)[1];
    internal static float GetQuaternionZB(hkQuaternion* q) => ((float*)q)[2];
    internal static float GetQuaternionWB(hkQuaternion* q) => ((float*)q)[3];
    internal static float GetQuaternionXC(hkQuaternion* q) => ((float*)q)[0];
    internal static float GetQuaternionYC(hkQuaternion* q) => ((float*)q)[1];
    internal static float GetQuaternionZC(hkQuaternion* q) => ((float*)q)[2];
    internal static float GetQuaternionWC(hkQuaternion* q) => ((float*)q)[3];
    internal static float GetQuaternionXD(hkQuaternion* q) => ((float*)q)[0];
    internal static float GetQuaternionYD(hkQuaternion* q) => ((float*)q)[1];
    internal static float GetQuaternionZD(hkQuaternion* q) => ((float*)q)[2];
    internal static float GetQuaternionWD(hkQuaternion* q) => ((float*)q)[3];
    internal static float* GetMatrixElement(hkMatrix3* m, int row, int col) => (float*)m + col * 4 + row;
    internal static float* GetMatrixElementRef(hkMatrix3* m, int row, int col) => (float*)m + col * 4 + row;
    internal static hkVector4* GetQsTranslation(hkQsTransform* t) => (hkVector4*)t;
    internal static hkQuaternion* GetQsRotation(hkQsTransform* t) => (hkQuaternion*)((float*)t + 4);
    internal static hkVector4* GetQsScale(hkQsTransform* t) => (hkVector4*)((float*)t + 8);

    // shapes
    internal static int GetShapeType(hkcdShape* shape) => *(int*)shape;
    internal static float hkConvexShapeDefaultRadius => hkConvexShape_getDefaultRadius();
    [DllImport(Engine)] private static extern float hkConvexShape_getDefaultRadius();
    [DllImport(Engine, EntryPoint = "hk_allocate")] internal static extern void* AllocateBvShapeMemory(ulong size);
    [DllImport(Engine, EntryPoint = "hk_deallocate")] internal static extern void FreeBvShapeMemory(void* memory, ulong size);
    [DllImport(Engine, EntryPoint = "hkpBvShape_init")] internal static extern hkpBvShape* InitBvShape(hkpBvShape* memory, hkpShape* boundingVolume, hkpShape* child);
    [DllImport(Engine)] internal static extern hkpListShape* hkpListShape_new(hkpShape** children, int count);
    [DllImport(Engine)] internal static extern hkpConvexVerticesShape* hkpConvexVerticesShape_new(Vector3* vertices, int count, [MarshalAs(UnmanagedType.U1)] bool shrink, float convexRadius);
    [DllImport(Engine)] internal static extern hkpBvCompressedMeshShape* hkpBvCompressedMeshShape_new(hkGeometry* geometry, hkpConvexShape** convexShapes, Matrix* transforms, int count, int weldingType);
    [DllImport(Engine)] internal static extern hkpShape* LoadShapeFromCompoundFile([MarshalAs(UnmanagedType.LPUTF8Str)] string fileName, int index);
    [DllImport(Engine)] internal static extern hkpShape* hkpShapeContainer_getChildShape(hkpShapeContainer* container, uint key, NativeShapeBuffer* buffer);
    [DllImport(Engine)] internal static extern uint hkpShapeContainer_getNextKey(hkpShapeContainer* container, uint key);
    [DllImport(Engine, EntryPoint = "hkpShapeBuffer_destroy")] internal static extern void DestroyShapeBuffer(NativeShapeBuffer* buffer);
    [DllImport(Engine)] internal static extern void hkpPhantomCallbackShape_init(hkpPhantomCallbackShape* shape, delegate* unmanaged<Havok.hkpPhantomCallbackShapeOwner*, hkpRigidBody*, int, void> callback, delegate* unmanaged<Havok.hkpPhantomCallbackShapeOwner*, void> destroyed);

    // geometry and mass
    [DllImport(Engine, EntryPoint = "hk_allocate")] internal static extern void* AllocateGeometryMemory(ulong size);
    [DllImport(Engine, EntryPoint = "hkGeometry_ctor")] internal static extern hkGeometry* InitGeometry(hkGeometry* memory);
    [DllImport(Engine, EntryPoint = "hk_deallocate")] internal static extern void FreeGeometry(void* memory, ulong size);
    [DllImport(Engine, EntryPoint = "hkGeometry_dtor")] internal static extern void DestroyGeometry(hkGeometry* geometry);
    [DllImport(Engine, EntryPoint = "hkGeometry_getVertex")] internal static extern hkVector4* GetGeometryVertex(NativeGeometry* geometry, int index);
    [DllImport(Engine, EntryPoint = "hkGeometry_getNumVertices")] internal static extern int GetGeometryVertexCount(NativeGeometry* geometry);
    [DllImport(Engine, EntryPoint = "hk_allocate")] internal static extern void* AllocateMassPropertiesMemory(ulong size);
    [DllImport(Engine, EntryPoint = "hkMassProperties_ctor")] internal static extern hkMassProperties* InitMassProperties(hkMassProperties* memory);
    [DllImport(Engine, EntryPoint = "hk_deallocate")] internal static extern void FreeMassPropertiesMemory(void* memory, ulong size);

    // contacts
    [DllImport(Engine, EntryPoint = "hkContactPoint_getPosition")] internal static extern hkVector4* GetContactPosition(hkContactPoint* cp);
    [DllImport(Engine, EntryPoint = "hkContactPoint_getSeparatingNormal")] internal static extern hkVector4* GetContactNormal(hkContactPoint* cp);
    [DllImport(Engine, EntryPoint = "hkContactPoint_getSeparatingNormal")] internal static extern hkVector4* GetWritableContactNormal(hkContactPoint* cp);
    [DllImport(Engine, EntryPoint = "hkContactPoint_getDistance")] internal static extern float GetContactDistance(hkContactPoint* cp);
    [DllImport(Engine, EntryPoint = "hkContactPoint_setDistance")] internal static extern void SetContactDistance(hkContactPoint* cp, float distance);
    [DllImport(Engine, EntryPoint = "hkContactPoint_flip")] internal static extern void FlipContact(hkContactPoint* cp);
    [DllImport(Engine, EntryPoint = "hkpSolverResults_getImpulseApplied")] internal static extern float GetImpulseApplied(hkpSolverResults* results);
    [DllImport(Engine, EntryPoint = "hkpContactPointProperties_wasUsed")] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool GetContactWasUsed(hkpContactPointProperties* properties);
    [DllImport(Engine, EntryPoint = "hkpContactListener_collisionAddedCallback")] internal static extern void ContactListenerBaseHandlerA(hkpContactListener* listener, hkpCollisionEvent* e);
    [DllImport(Engine, EntryPoint = "hkpContactListener_collisionRemovedCallback")] internal static extern void ContactListenerBaseHandlerB(hkpContactListener* listener, hkpCollisionEvent* e);
    [DllImport(Engine)] internal static extern hkpRigidBody* hkpCollisionEvent_getBody(hkpCollisionEvent* e, int source);

    // bodies and trigger volumes
    [DllImport(Engine, EntryPoint = "hk_allocate")] internal static extern void* AllocateCinfoMemory(ulong size);
    [DllImport(Engine, EntryPoint = "hkpRigidBodyCinfo_ctor")] internal static extern hkpRigidBodyCinfo* InitRigidBodyCinfo(hkpRigidBodyCinfo* memory);
    [DllImport(Engine, EntryPoint = "hk_deallocate")] internal static extern void FreeCinfoMemory(void* memory, ulong size);
    [DllImport(Engine)] internal static extern hkpTriggerVolume* hkpTriggerVolume_new(hkpRigidBody* body, delegate* unmanaged<hkpTriggerVolume*, hkpRigidBody*, int, void> callback);
    [DllImport(Engine, EntryPoint = "hkpTriggerVolume_getOverlappingBodies")] internal static extern void* hkpTriggerVolume_GetOverlappingBodies(hkpTriggerVolume* volume);
    [DllImport(Engine, EntryPoint = "hkpTriggerVolume_updateOverlaps")] internal static extern void hkpTriggerVolume_UpdateOverlaps(hkpTriggerVolume* volume);
    [DllImport(Engine, EntryPoint = "hkArray_getSize")] internal static extern int hkArray_GetSize(void* array);
    [DllImport(Engine, EntryPoint = "hkArray_getAt")] internal static extern void* hkArray_GetAt(void* array, int index);

    // constraints and motors
    [DllImport(Engine, EntryPoint = "hk_allocate")] internal static extern void* hkpLinearClearanceConstraintData_New(ulong size);
    [DllImport(Engine, EntryPoint = "hkpLinearClearanceConstraintData_ctor")] internal static extern hkpLinearClearanceConstraintData* hkpLinearClearanceConstraintData_Ctor(hkpLinearClearanceConstraintData* memory);
    [DllImport(Engine, EntryPoint = "hk_deallocate")] internal static extern void hkpLinearClearanceConstraintData_Delete(void* memory, ulong size);
    [DllImport(Engine, EntryPoint = "hkpLinearClearanceConstraintData_setLimits")] internal static extern void hkpLinearClearanceConstraintData_SetLimits(hkpLinearClearanceConstraintData* data, float min0, float max0, float min1, float max1, float min2, float max2);
    [DllImport(Engine, EntryPoint = "hkpLinearClearanceConstraintData_getMaxFrictionForce")] internal static extern float hkpLinearClearanceConstraintData_GetMaxFrictionForce(hkpLinearClearanceConstraintData* data);
    [DllImport(Engine, EntryPoint = "hkpLinearClearanceConstraintData_setMaxFrictionForce")] internal static extern void hkpLinearClearanceConstraintData_SetMaxFrictionForce(hkpLinearClearanceConstraintData* data, float force);
    [DllImport(Engine, EntryPoint = "hkpLinearClearanceConstraintData_getTargetPosition")] internal static extern float hkpLinearClearanceConstraintData_GetTargetPosition(hkpLinearClearanceConstraintData* data);
    [DllImport(Engine, EntryPoint = "hkpLinearClearanceConstraintData_setTargetPosition")] internal static extern void hkpLinearClearanceConstraintData_SetTargetPosition(hkpLinearClearanceConstraintData* data, float position);
    [DllImport(Engine, EntryPoint = "hkpLinearClearanceConstraintData_setMotor")] internal static extern void hkpLinearClearanceConstraintData_SetMotor(hkpLinearClearanceConstraintData* data, hkpConstraintMotor* motor);
    [DllImport(Engine, EntryPoint = "hkpLinearClearanceConstraintData_setMotorEnabled")] internal static extern void setMotorEnabled(hkpLinearClearanceConstraintData* data, hkpConstraintInstance* constraint, [MarshalAs(UnmanagedType.U1)] bool enabled);
    [DllImport(Engine, EntryPoint = "hkpPointToPathConstraintData_ctor")] internal static extern hkpPointToPathConstraintData* hkpPointToPathConstraintData_Ctor(hkpPointToPathConstraintData* memory);
    [DllImport(Engine, EntryPoint = "hkpPointToPathConstraintData_setOrientationType")] internal static extern void hkpPointToPathConstraintData_SetOrientationType(hkpPointToPathConstraintData* data, hkpPointToPathConstraintData.OrientationConstraintType orientation);
    [DllImport(Engine, EntryPoint = "hk_allocate")] internal static extern void* hkpKeyFrameUtility_KeyFrameInfo_New(ulong size);
    [DllImport(Engine, EntryPoint = "hkpKeyFrameUtility_KeyFrameInfo_ctor")] internal static extern hkpKeyFrameUtility.KeyFrameInfo* hkpKeyFrameUtility_KeyFrameInfo_Ctor(hkpKeyFrameUtility.KeyFrameInfo* memory);
    [DllImport(Engine, EntryPoint = "hk_deallocate")] internal static extern void hkpKeyFrameUtility_KeyFrameInfo_Delete(void* memory, ulong size);
    [DllImport(Engine, EntryPoint = "hk_allocate")] internal static extern void* hkpKeyFrameUtility_AccelerationInfo_New(ulong size);
    [DllImport(Engine, EntryPoint = "hkpKeyFrameUtility_AccelerationInfo_ctor")] internal static extern hkpKeyFrameUtility.AccelerationInfo* hkpKeyFrameUtility_AccelerationInfo_Ctor(hkpKeyFrameUtility.AccelerationInfo* memory);
    [DllImport(Engine, EntryPoint = "hk_deallocate")] internal static extern void hkpKeyFrameUtility_AccelerationInfo_Delete(void* memory, ulong size);
    [DllImport(Engine)] internal static extern hkpCallbackConstraintMotor* hkpCallbackConstraintMotor_new(hkpCallbackConstraintMotor.CallbackType callbackType, System.IntPtr callback);
    [DllImport(Engine)] internal static extern hkpLimitedForceConstraintMotor* hkpPositionConstraintMotor_new();
    [DllImport(Engine)] internal static extern hkpLimitedForceConstraintMotor* hkpVelocityConstraintMotor_new();
    [DllImport(Engine)] internal static extern hkpBreakOffPartsUtil* hkpBreakOffPartsUtil_new(System.IntPtr gameLogic);

    // destruction
    [DllImport(Engine, EntryPoint = "hk_allocate")] internal static extern void* hkdConnectivityGraph_New(ulong size);
    [DllImport(Engine, EntryPoint = "hkdConnectivityGraph_ctor")] internal static extern hkdConnectivityGraph* hkdConnectivityGraph_Ctor(hkdConnectivityGraph* memory);
    [DllImport(Engine, EntryPoint = "hk_deallocate")] internal static extern void hkdConnectivityGraph_Delete(void* memory, ulong size);
    [DllImport(Engine, EntryPoint = "hkdConnectivityGraph_build")] internal static extern bool hkdConnectivityGraph_Build(hkdConnectivityGraph* graph, hkdBreakableBody* body, float tunnelingFactor);
    [DllImport(Engine, EntryPoint = "hkdConnectivityGraph_getBranchNode")] internal static extern hkdConnectivityGraph.Node* hkdConnectivityGraph_GetBranchNode(hkdConnectivityGraph* graph, hkdConnectivityGraph.Branch* branch, int nodeIndex);
    [DllImport(Engine, EntryPoint = "hk_allocate")] internal static extern void* hkdIntegrityAnalyzer_Config_New(ulong size);
    [DllImport(Engine, EntryPoint = "hkdIntegrityAnalyzer_Config_ctor")] internal static extern hkdIntegrityAnalyzer.Config* hkdIntegrityAnalyzer_Config_Ctor(hkdIntegrityAnalyzer.Config* memory);
    [DllImport(Engine, EntryPoint = "hk_deallocate")] internal static extern void hkdIntegrityAnalyzer_Config_Delete(void* memory, ulong size);
    [DllImport(Engine, EntryPoint = "hk_allocate")] internal static extern void* hkdIntegrityAnalyzer_Results_New(ulong size);
    [DllImport(Engine, EntryPoint = "hkdIntegrityAnalyzer_Results_ctor")] internal static extern hkdIntegrityAnalyzer.Results* hkdIntegrityAnalyzer_Results_Ctor(hkdIntegrityAnalyzer.Results* memory);
    [DllImport(Engine, EntryPoint = "hkdIntegrityAnalyzer_Results_delete")] internal static extern void hkdIntegrityAnalyzer_Results_Delete(void* memory, ulong size);
    [DllImport(Engine, EntryPoint = "hkdIntegrityAnalyzer_analyze")] internal static extern void hkdIntegrityAnalyzer_Analyze(hkdConnectivityGraph* graph, hkdIntegrityAnalyzer.Config* config, hkdIntegrityAnalyzer.Results* results);
    [DllImport(Engine, EntryPoint = "hkdIntegrityAnalyzer_selectNode")] internal static extern int hkdIntegrityAnalyzer_SelectNode(hkdIntegrityAnalyzer.Results* results, float fracturePosition);
    [DllImport(Engine, EntryPoint = "hk_allocate")] internal static extern void* hkdBreakableBodyFactory_CreateBodyInput_New(ulong size);
    [DllImport(Engine, EntryPoint = "hkdBreakableBodyFactory_CreateBodyInput_ctor")] internal static extern hkdBreakableBodyFactory.CreateBodyInput* hkdBreakableBodyFactory_CreateBodyInput_Ctor(hkdBreakableBodyFactory.CreateBodyInput* memory);
    [DllImport(Engine, EntryPoint = "hk_deallocate")] internal static extern void hkdBreakableBodyFactory_CreateBodyInput_Delete(void* memory, ulong size);
    [DllImport(Engine, EntryPoint = "hkdAssetProcessingUtil_DestructionData_delete")] internal static extern void hkdAssetProcessingUtil_DestructionData_Delete(hkdAssetProcessingUtil.DestructionData* data, uint flags);

    // serialization, errors and slots
    [DllImport(Engine, EntryPoint = "hkFlags_set")] internal static extern void InitFlags(PackedIntFour* flags, int value);
    [DllImport(Engine, EntryPoint = "hkFlags_and")] internal static extern void AndFlags(PackedIntFour* flags, int mask);
    [DllImport(Engine, EntryPoint = "hkFlags_or")] internal static extern void OrFlags(PackedIntFour* flags, int mask);
    [DllImport(Engine, EntryPoint = "hkRootLevelContainer_init")] internal static extern void InitRootContainer(RootContainerPointer* container);
    [DllImport(Engine, EntryPoint = "hkRootLevelContainer_copy")] internal static extern void CopyRootContainer(RootContainerPointer* container, RootContainerPointer* other);
    [DllImport(Engine, EntryPoint = "hkRootLevelContainer_destroy")] internal static extern void DestroyRootContainer(RootContainerPointer* container);
    [DllImport(Engine, EntryPoint = "hkSerializeUtil_save")] internal static extern hkResult* SaveObject(hkResult* result, void* obj, void* typeInfo, hkStreamWriter* writer, hkSerializeUtil.SaveOptions options);
    [DllImport(Engine, EntryPoint = "hkRootLevelContainer_getTypeInfo")] internal static extern void* GetRootLevelContainerTypeInfo();
    [DllImport(Engine, EntryPoint = "hkDefaultError_destroy")] internal static extern void DestroyDefaultError(hkDefaultError* error);
    [DllImport(Engine, EntryPoint = "hkpBreakOffPartsListener_destroy")] internal static extern void DestroyBreakOffPartsListener(hkpBreakOffPartsListener* listener);
    [DllImport(Engine, EntryPoint = "hkPair_release")] internal static extern void DestroySmallPairA(SmallPairA* pair);
    [DllImport(Engine, EntryPoint = "hkSlot_release")] internal static extern void DestroyRefVariantSlot(RefVariantSlot* slot);
    [DllImport(Engine, EntryPoint = "hkSlot_release")] internal static extern void DestroyWordSlot23(WordSlot23* slot);
    [DllImport(Engine, EntryPoint = "hkSlot_release")] internal static extern void ReleaseNativeHandle16(NativeHandle16* handle);
    [DllImport(Engine, EntryPoint = "hk_deallocate")] internal static extern void FreeWordSlot23(void* memory, ulong size);
    [DllImport(Engine, EntryPoint = "hk_deallocate")] internal static extern void FreeNativeHandle16(void* memory, ulong size);
}
