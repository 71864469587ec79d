/*
 * Declares the P/Invoke entry points into the native library that the tests use to create engine
 * objects, to drive engine-side work such as firing events, stepping trigger volumes and solving
 * motors, and to read engine state for assertions. Two helpers build wrapped boxes and bodies on
 * top of them. Native pointers travel as IntPtr, and the math structs travel by ref or out,
 * relying on their sequential layout. The assembly attribute disables parallel test runs, so tests
 * never call into the library concurrently.
 */
using System.Runtime.InteropServices;
using VRageMath;

// The engine stand-in's own calls: the engine's part (bodies, contacts, events, solves) and its
// getters of engine state.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Havok.Tests;

internal static unsafe class Engine
{
    /// <summary>
    /// Every entry point below loads from this one library name, which the runtime resolves at the
    /// first call.
    /// </summary>
    private const string Dll = "Havok.dll";

    /// <summary>
    /// Reference count of any engine object; the tests read it to see which wrapper calls add or
    /// drop references, and they pair each Retain with a Release.
    /// </summary>
    [DllImport(Dll, EntryPoint = "hkReferencedObject_getReferenceCount")] public static extern int Count(IntPtr o);
    [DllImport(Dll, EntryPoint = "hkReferencedObject_removeReference")] public static extern void Release(IntPtr o);
    [DllImport(Dll, EntryPoint = "hkReferencedObject_addReference")] public static extern void Retain(IntPtr o);
    /// <summary>
    /// The name is marshalled as a UTF-8 string, and the shape may be IntPtr.Zero.
    /// </summary>
    [DllImport(Dll, EntryPoint = "Engine_NewRigidBody")] public static extern IntPtr NewBody([MarshalAs(UnmanagedType.LPUTF8Str)] string name, IntPtr shape);
    [DllImport(Dll, EntryPoint = "Engine_SetActive")] public static extern void SetActive(IntPtr body, int active);
    [DllImport(Dll, EntryPoint = "hkpEntity_getNumContactListeners")] public static extern int ContactListenerCount(IntPtr body);
    /// <summary>
    /// ref passes the address of the caller's Vector3, which is why the tests keep these values in
    /// variables.
    /// </summary>
    [DllImport(Dll, EntryPoint = "Engine_NewContactPoint")] public static extern IntPtr NewContactPoint(ref Vector3 position, ref Vector3 normal, float distance);
    [DllImport(Dll, EntryPoint = "Engine_NewContactPointProperties")] public static extern IntPtr NewContactProperties(float impulseApplied);
    [DllImport(Dll, EntryPoint = "Engine_NewContactPointEvent")] public static extern IntPtr NewContactEvent(IntPtr a, IntPtr b, ref Vector3 position, ref Vector3 normal, float distance);
    /// <summary>
    /// Returns an int that is expected to be 0 while no listener on the bodies is enabled.
    /// </summary>
    [DllImport(Dll, EntryPoint = "Engine_FireContactPointEvent")] public static extern int FireContactEvent(IntPtr e);
    [DllImport(Dll, EntryPoint = "hkpContactPointEvent_getImpulseScaling")] public static extern void ImpulseScaling(IntPtr e, out float fraction, out float maxAcceleration);
    [DllImport(Dll, EntryPoint = "Engine_PhantomOverlap")] public static extern void PhantomOverlap(IntPtr shape, IntPtr body, int entering);
    /// <summary>
    /// entering is 1 when an overlap starts and 0 when it ends; events for it are reported only
    /// after TriggerStep.
    /// </summary>
    [DllImport(Dll, EntryPoint = "Engine_TriggerVolumeOverlap")] public static extern void TriggerOverlap(IntPtr volume, IntPtr body, int entering);
    [DllImport(Dll, EntryPoint = "Engine_TriggerVolumeStep")] public static extern void TriggerStep(IntPtr volume);
    /// <summary>
    /// Returns an id; each result is then read by that id and an index.
    /// </summary>
    [DllImport(Dll, EntryPoint = "Engine_NewShapeBatch")] public static extern int NewShapeBatch(int count, Vector3I[] cells);
    [DllImport(Dll, EntryPoint = "Engine_GetShapeBatchResult")] public static extern IntPtr ShapeBatchResult(int id, int index);
    [DllImport(Dll, EntryPoint = "hkpListShape_getNumChildren")] public static extern int ChildCount(IntPtr list);
    [DllImport(Dll, EntryPoint = "hkpListShape_getChild")] public static extern IntPtr Child(IntPtr list, int key);
    [DllImport(Dll, EntryPoint = "hkpConvexVerticesShape_getNumVertices")] public static extern int VertexCount(IntPtr shape);
    /// <summary>
    /// out Vector4 lets the native side fill the caller's struct directly.
    /// </summary>
    [DllImport(Dll, EntryPoint = "hkpConvexVerticesShape_getVertex")] public static extern void Vertex(IntPtr shape, int i, out Vector4 vertex);
    [DllImport(Dll, EntryPoint = "hkpConvexShape_getRadius")] public static extern float Radius(IntPtr shape);
    [DllImport(Dll, EntryPoint = "hkGeometry_appendTriangle")] public static extern void AppendTriangle(IntPtr geometry, ref Vector3 a, ref Vector3 b, ref Vector3 c, int material);
    [DllImport(Dll, EntryPoint = "hkpBvCompressedMeshShape_getNumTriangles")] public static extern int MeshTriangleCount(IntPtr mesh);
    [DllImport(Dll, EntryPoint = "hkpBvCompressedMeshShape_getNumConvexShapes")] public static extern int MeshConvexCount(IntPtr mesh);
    [DllImport(Dll, EntryPoint = "hkpBvCompressedMeshShape_getConvexTranslation")] public static extern void MeshConvexTranslation(IntPtr mesh, int i, out Vector3 translation);
    [DllImport(Dll, EntryPoint = "hkpSimpleMeshShape_getNumTriangles")] public static extern int SimpleMeshTriangleCount(IntPtr mesh);
    [DllImport(Dll, EntryPoint = "hkpSimpleMeshShape_getMaterial")] public static extern int SimpleMeshMaterial(IntPtr mesh, int triangle);
    [DllImport(Dll, EntryPoint = "Engine_NewConstraint")] public static extern IntPtr NewConstraint(IntPtr data);
    [DllImport(Dll, EntryPoint = "hkpConstraintInstance_isMotorEnabled")] public static extern int IsMotorEnabled(IntPtr constraint);
    [DllImport(Dll, EntryPoint = "hkpLinearClearanceConstraintData_getLimit")] public static extern float ClearanceLimit(IntPtr data, int i);
    [DllImport(Dll, EntryPoint = "hkpLinearClearanceConstraintData_getMotor")] public static extern IntPtr ClearanceMotor(IntPtr data);
    [DllImport(Dll, EntryPoint = "hkpPointToPathConstraintData_getOrientationType")] public static extern int OrientationType(IntPtr data);
    [DllImport(Dll, EntryPoint = "hkpRagdollConstraintData_new")] public static extern IntPtr NewRagdollData();
    /// <summary>
    /// [Out] copies what native writes back into the caller's array; the caller allocates it, with
    /// six entries in the ragdoll test.
    /// </summary>
    [DllImport(Dll, EntryPoint = "hkpRagdollConstraintData_getFrame")] public static extern void RagdollFrame(IntPtr data, [Out] Vector3[] frame);
    /// <summary>
    /// Gives the two cone angles through out parameters; the int result is expected to be 1 once
    /// cone stabilization is enabled.
    /// </summary>
    [DllImport(Dll, EntryPoint = "hkpRagdollConstraintData_getCone")] public static extern int RagdollCone(IntPtr data, out float coneMin, out float coneMax);
    [DllImport(Dll, EntryPoint = "Engine_SolveCallbackMotor")] public static extern float SolveMotor(IntPtr motor, float effectiveMass, float currentPosition);
    [DllImport(Dll, EntryPoint = "hkpLinearParametricCurve_new")] public static extern IntPtr NewCurve();
    /// <summary>
    /// Returns 1 when the impulse broke a piece off and 0 otherwise.
    /// </summary>
    [DllImport(Dll, EntryPoint = "Engine_ContactImpulse")] public static extern int ContactImpulse(IntPtr util, IntPtr limited, IntPtr other, uint key, float impulse);
    /// <summary>
    /// kind 0, 1 and 2 select the piece, entity and constraint limits; -1 means no limit is set.
    /// </summary>
    [DllImport(Dll, EntryPoint = "hkpBreakOffPartsUtil_getLimit")] public static extern float BreakOffLimit(IntPtr util, IntPtr entity, int kind, uint key);
    [DllImport(Dll, EntryPoint = "hkdBreakableShape_new")] public static extern IntPtr NewBreakableShape(IntPtr shape);
    [DllImport(Dll, EntryPoint = "hkpWorld_new")] public static extern IntPtr NewWorld();
    [DllImport(Dll, EntryPoint = "hkdBreakableShapeFixedConnectivity_new")] public static extern IntPtr NewFixedConnectivity();
    [DllImport(Dll, EntryPoint = "hkdBreakableBodyFactory_new")] public static extern IntPtr NewFactory();
    /// <summary>
    /// isFracture travels as an int, 0 or 1, rather than as a marshalled bool.
    /// </summary>
    [DllImport(Dll, EntryPoint = "Engine_NewBreakableBodyInfo")] public static extern IntPtr NewBodyInfo(IntPtr breakableShape, int isFracture);
    /// <summary>
    /// which selects one of five body events, 0 to 4; the result is 1 if the body delivered the
    /// event.
    /// </summary>
    [DllImport(Dll, EntryPoint = "Engine_BreakableBodyEvent")] public static extern int BreakableBodyEvent(IntPtr body, int which);
    [DllImport(Dll, EntryPoint = "Engine_ReplaceBodyEventBody")] public static extern IntPtr ReplaceEventBody(IntPtr e);
    [DllImport(Dll, EntryPoint = "HkdBreakableBody_GetBreakableShape")] public static extern IntPtr BreakableShapeOf(IntPtr body);
    [DllImport(Dll, EntryPoint = "hkdBreakableBody_getNumConnections")] public static extern int ConnectionCount(IntPtr body);
    [DllImport(Dll, EntryPoint = "hkdBreakableBody_getConnection")] public static extern IntPtr Connection(IntPtr body, int i);
    [DllImport(Dll, EntryPoint = "hkdBreakableBody_getFixedConnectivity")] public static extern IntPtr FixedConnectivityOf(IntPtr body);
    [DllImport(Dll, EntryPoint = "hkpEntity_getShape")] public static extern IntPtr ShapeOf(IntPtr body);
    [DllImport(Dll, EntryPoint = "hkdConnectivityGraph_getNumNodes")] public static extern int NodeCount(IntPtr graph);
    [DllImport(Dll, EntryPoint = "hkdConnectivityGraph_getNode")] public static extern IntPtr Node(IntPtr graph, int i);
    [DllImport(Dll, EntryPoint = "hkdConnectivityGraph_getFirstEdge")] public static extern IntPtr FirstEdge(IntPtr graph, int node);
    [DllImport(Dll, EntryPoint = "hkdConnectivityGraph_getEdgeInfos")] public static extern IntPtr EdgeInfos(IntPtr edge);
    [DllImport(Dll, EntryPoint = "hkdConnectivityGraph_getNumBranches")] public static extern int BranchCount(IntPtr graph);
    [DllImport(Dll, EntryPoint = "hkdConnectivityGraph_getBranch")] public static extern IntPtr Branch(IntPtr graph, int i);
    [DllImport(Dll, EntryPoint = "hkdIntegrityAnalyzer_Results_getBranchData")] public static extern IntPtr ResultsBranchData(IntPtr results);
    [DllImport(Dll, EntryPoint = "Engine_NewDestructionData")] public static extern IntPtr NewDestructionData(IntPtr[] shapes, int count);
    /// <summary>
    /// Writes the rotation and translation into the input's parent transform.
    /// </summary>
    [DllImport(Dll, EntryPoint = "Engine_SetParentTransform")] public static extern void SetParentTransform(IntPtr input, ref Quaternion rotation, ref Vector3 translation);

    /// <summary>A box of half size h around center, as a convex vertices shape.</summary>
    public static HkConvexVerticesShape Box(Vector3 center, float h)
    {
        var corners = new Vector3[8];
        // Corner i takes +h or -h on X, Y and Z from bits 0, 1 and 2: i = 5 (binary 101) gives (cx
        // + h, cy - h, cz + h).
        for (int i = 0; i < 8; i++)
            corners[i] = new Vector3(center.X + ((i & 1) != 0 ? h : -h), center.Y + ((i & 2) != 0 ? h : -h), center.Z + ((i & 4) != 0 ? h : -h));
        return new HkConvexVerticesShape(corners, 8, false, 0f);
    }

    /// <summary>
    /// Going through FromNative registers the wrapper, so later lookups by native pointer, such as
    /// a collision event's BodyA or GetRigidBody, return this same instance.
    /// </summary>
    public static HkRigidBody Body(string name, HkShape shape = default) => HkRigidBody.FromNative(NewBody(name, shape.NativeObject));
}
