// Declarations of the engine functions that StaticWrapper stands for (outside code: the engine
// stand-in in havok.c, built into Havok.dll). A float handle is a plain float in engine memory.
using System.Runtime.InteropServices;

internal static unsafe class StaticWrapper
{
    private const string Engine = "Havok.dll";

    [DllImport(Engine, EntryPoint = "hkpEntity_addContactListener")] internal static extern void AddContactListener(hkpEntity* entity, hkpContactListener* listener);
    [DllImport(Engine, EntryPoint = "hkpEntity_removeContactListener")] internal static extern void RemoveContactListener(hkpEntity* entity, hkpContactListener* listener);
    [DllImport(Engine, EntryPoint = "hkpEntity_addActivationListener")] internal static extern void AddActivationListener(hkpEntity* entity, Havok.HkActivationListener* listener);
    [DllImport(Engine, EntryPoint = "hkpEntity_removeActivationListener")] internal static extern void RemoveActivationListener(hkpEntity* entity, Havok.HkActivationListener* listener);
    [DllImport(Engine)] internal static extern hkpCollidable* hkpWorldObject_getCollidable(hkpWorldObject* worldObject);
    [DllImport(Engine)] internal static extern sbyte* hkpWorldObject_getName(hkpWorldObject* worldObject);
    [DllImport(Engine)] internal static extern hkpCollidableQualityType hkpCollidable_getQualityType(hkpCollidable* collidable);
    [DllImport(Engine)] internal static extern void hkpCollidable_setQualityType(hkpCollidable* collidable, hkpCollidableQualityType quality);
    [DllImport(Engine)] internal static extern ushort hkpEntity_getContactPointCallbackDelay(hkpEntity* entity);
    [DllImport(Engine)] internal static extern void hkpEntity_setContactPointCallbackDelay(hkpEntity* entity, ushort delay);

    [DllImport(Engine, EntryPoint = "hk_allocate")] internal static extern void* hkpFixedConstraintData_alloc(ulong size);
    [DllImport(Engine)] internal static extern hkpFixedConstraintData* hkpFixedConstraintData_ctor(hkpFixedConstraintData* memory);
    [DllImport(Engine, EntryPoint = "hk_deallocate")] internal static extern void hkpFixedConstraintData_free(void* memory, ulong size);
    [DllImport(Engine, EntryPoint = "hk_allocate")] internal static extern void* hkpHingeConstraintData_alloc(ulong size);
    [DllImport(Engine)] internal static extern hkpHingeConstraintData* hkpHingeConstraintData_ctor(hkpHingeConstraintData* memory);
    [DllImport(Engine, EntryPoint = "hk_deallocate")] internal static extern void hkpHingeConstraintData_free(void* memory, ulong size);

    internal static float FloatHandle_getValue(FloatHandle* handle) => *(float*)handle;
    [DllImport(Engine, EntryPoint = "hkReal_set")] internal static extern void FloatHandle_setValue(FloatHandle* handle, float value);
    [DllImport(Engine)] internal static extern void hkpAddModifierUtil_setImpulseScalingForContact(hkpContactPointEvent* e, hkpRigidBody* bodyA, hkpRigidBody* bodyB, float impulseFraction, float maxAcceleration);

    [DllImport(Engine)] internal static extern float hkUFloat8_getReal(hkUFloat8* value);
    [DllImport(Engine)] internal static extern void hkpBreakOffPartsUtil_markPieceBreakable(hkpBreakOffPartsUtil* util, hkpEntity* entity, uint shapeKey, float maxImpulse);
    [DllImport(Engine)] internal static extern void hkpBreakOffPartsUtil_removeKeysFromListShape(hkpEntity* entity, uint* keys, int count);
    [DllImport(Engine)] internal static extern void hkpBreakOffPartsListener_markEntityBreakable(hkpBreakOffPartsUtil* util, hkpEntity* entity, float maxImpulse);
    [DllImport(Engine)] internal static extern void hkpBreakOffPartsListener_setMaxConstraintImpulse(hkpBreakOffPartsUtil* util, hkpEntity* entity, float maxConstraintImpulse);
    [DllImport(Engine)] internal static extern void hkpBreakOffPartsListener_unmarkEntityBreakable(hkpBreakOffPartsUtil* util, hkpEntity* entity);
    [DllImport(Engine)] internal static extern void hkpBreakOffPartsListener_unmarkPieceBreakable(hkpBreakOffPartsUtil* util, hkpEntity* entity, uint shapeKey);
    [DllImport(Engine)] internal static extern int hkpBreakOffPoints_getSize(NativeBreakOffPointView* points);
    [DllImport(Engine)] internal static extern void* hkpBreakOffPoints_get(NativeBreakOffPointView* points, int index);
    [DllImport(Engine)] internal static extern void hkArray_uint32_clear(NativeUInt32Array* array);
    [DllImport(Engine)] internal static extern int hkArray_uint32_getSize(NativeUInt32Array* array);
    [DllImport(Engine)] internal static extern void* hkArray_uint32_get(NativeUInt32Array* array, int index);
}
