/*
 * Exercises the destruction wrappers against native objects: fracture settings, breakable bodies
 * and their events, the connectivity graph with the integrity analyzer, and the lifetimes of
 * destruction data and a factory. Breakable shapes are list shapes of boxes wrapped by the engine.
 * Breakable bodies are allocated, then initialized from an engine body info and a rigid body.
 * Reference counts read with Engine.Count show which calls take or release native references, and
 * Retain/Release pairs keep objects readable after wrappers drop theirs.
 */
using VRageMath;
using Xunit;

namespace Havok.Tests;

public unsafe class DestructionTests
{
    private static HkdBreakableShape BreakableShape(params Vector3[] boxCenters)
    {
        var boxes = boxCenters.Select(c => (HkShape)Engine.Box(c, 0.5f)).ToArray();
        HkShape list = new HkListShape(boxes, boxes.Length, HkReferencePolicy.TakeOwnership);
        // The list shape takes ownership of the boxes, and the breakable shape is built over the
        // list's native pointer.
        return new HkdBreakableShape(Engine.NewBreakableShape(list.NativeObject));
    }

    private static HkdBreakableBody BreakableBody(HkdBreakableShape shape, HkRigidBody rigidBody)
    {
        var body = HkdBreakableBody.Allocate();
        // isFracture 0, so IsFracture() on this info reads false; Initialize binds the info, the
        // breakable body and the rigid body together.
        body.Initialize(new HkdBreakableBodyInfo(Engine.NewBodyInfo(shape.NativeObject, 0)), rigidBody);
        return body;
    }

    [Fact]
    public void FractureSettingsRoundTripThroughTheEngine()
    {
        var voronoi = new HkdVoronoiFracture { NumIterations = 3, NumSitesToGenerate = 40, Seed = 7, FlattenHierarchy = true, RefitType = HkdFracture.RefitPhysicsType.ShrinkToConvexHull };
        Assert.Equal((3, 40, 7, true, HkdFracture.RefitPhysicsType.ShrinkToConvexHull), (voronoi.NumIterations, voronoi.NumSitesToGenerate, voronoi.Seed, voronoi.FlattenHierarchy, voronoi.RefitType));

        var split = new HkdRandomSplitFracture { RandomRange = 0.3f, SplitGeometryScale = new Vector4(1, 2, 3, 4), SplitLargestVolumesFirst = true };
        split.RandomSeed1 = 11; split.RandomSeed2 = 12; split.RandomSeed3 = 13; split.RandomSeed4 = 14;
        split.NumObjectsOnLevel1 = 1; split.NumObjectsOnLevel2 = 2; split.NumObjectsOnLevel3 = 3; split.NumObjectsOnLevel4 = 4;
        Assert.Equal((0.3f, new Vector4(1, 2, 3, 4), true), (split.RandomRange, split.SplitGeometryScale, split.SplitLargestVolumesFirst));
        Assert.Equal(new[] { 11, 12, 13, 14, 1, 2, 3, 4 }, new[] { split.RandomSeed1, split.RandomSeed2, split.RandomSeed3, split.RandomSeed4, split.NumObjectsOnLevel1, split.NumObjectsOnLevel2, split.NumObjectsOnLevel3, split.NumObjectsOnLevel4 });

        var decompose = new HkdDecomposeFracture { ClipZoneWidth = 0.125f, ShiftToSmallerCrossSection = 0.5f };
        Assert.Equal((0.125f, 0.5f), (decompose.ClipZoneWidth, decompose.ShiftToSmallerCrossSection));

        var geometry = BreakableShape(new Vector3(0, 0, 0));
        voronoi.SetGeometry(geometry);
        split.SetGeometry(geometry);
        decompose.SetGeometry(geometry);
        // Each SetGeometry takes one reference on the shape, so three setters leave 4, and
        // disposing one fracture gives one back (3).
        Assert.Equal(4, Engine.Count(geometry.NativeObject));
        voronoi.Dispose();
        Assert.Equal(3, Engine.Count(geometry.NativeObject));
    }

    [Fact]
    public void BreakableBodyIsInitializedFromAnEngineBodyInfo()
    {
        var shape = BreakableShape(new Vector3(0, 0, 0));
        var rigidBody = Engine.Body("pillar");
        var body = HkdBreakableBody.Allocate();
        // An allocated body stays invalid until Initialize.
        Assert.False(body.IsValid());
        var info = new HkdBreakableBodyInfo(Engine.NewBodyInfo(shape.NativeObject, 1));
        body.Initialize(info, rigidBody);

        Assert.True(body.IsValid());
        Assert.True(info.IsFracture());
        Assert.Same(body, info.Body);
        Assert.Same(rigidBody, body.GetRigidBody());
        Assert.Same(rigidBody, (HkRigidBody)body);
        // BreakableShape returns the wrapper the test made, found from the native pointer in the
        // info, not a new instance.
        Assert.Same(shape, body.BreakableShape);

        var other = BreakableShape(new Vector3(5, 0, 0));
        body.BreakableShape = other;
        // The setter writes through to the native body.
        Assert.Equal(other.NativeObject, Engine.BreakableShapeOf(body.NativeObject));

        var world = new HkWorld(Engine.NewWorld());
        Assert.True(body.ConnectToWorld(world, 1f));
        // ConnectToWorld succeeds for 1f and fails for -1f, so only one connection exists for
        // RemoveConnection to drop.
        Assert.False(body.ConnectToWorld(world, -1f));
        Assert.Equal(1, Engine.ConnectionCount(body.NativeObject));
        body.RemoveConnection(new HkdConnection(Engine.Connection(body.NativeObject, 0)));
        Assert.Equal(0, Engine.ConnectionCount(body.NativeObject));

        var connectivity = new HkdFixedConnectivity(Engine.NewFixedConnectivity());
        body.SetFixedConnectivity(connectivity);
        Assert.Equal(connectivity.NativeObject, Engine.FixedConnectivityOf(body.NativeObject));
    }

    [Fact]
    public void BreakableBodyEventsFireWithThisBodyWithOrWithoutHandlers()
    {
        var body = BreakableBody(BreakableShape(new Vector3(0, 0, 0)), Engine.Body("pillar"));
        // Kinds 0 to 4 are delivered and return 1 even before any handler is attached.
        for (int which = 0; which < 5; which++)
            Assert.Equal(1, Engine.BreakableBodyEvent(body.NativeObject, which));

        var seen = new List<string>();
        body.BeforeReplaceBody += (ref HkdReplaceBodyEvent e) => seen.Add(Engine.ReplaceEventBody(e.Native) == body.NativeObject ? "before" : "?");
        body.AfterReplaceBody += (ref HkdReplaceBodyEvent e) => seen.Add(Engine.ReplaceEventBody(e.Native) == body.NativeObject ? "after" : "?");
        body.BodyAddedToWorld += b => seen.Add(b == body ? "added" : "?");
        body.BeforeControllerOperation += b => seen.Add(b == body ? "before operation" : "?");
        body.AfterControllerOperation += b => seen.Add(b == body ? "after operation" : "?");
        // Forces a collection before firing, so the check also shows the handlers are still
        // reachable from the native side afterwards.
        GC.Collect();
        GC.WaitForPendingFinalizers();
        for (int which = 0; which < 5; which++)
            Engine.BreakableBodyEvent(body.NativeObject, which);
        // The kinds map in order 0 to 4 to before replace, after replace, added to world, and
        // before and after the controller operation, each carrying this body.
        Assert.Equal(new[] { "before", "after", "added", "before operation", "after operation" }, seen);

        body.Clear();
        // After Clear the body no longer delivers events, so kind 2 returns 0.
        Assert.Equal(0, Engine.BreakableBodyEvent(body.NativeObject, 2));
    }

    [Fact]
    public void ConnectivityGraphAndIntegrityAnalysisReadTheEngineGraph()
    {
        // Boxes of half size 0.5 at x = 0 and 1 touch at x = 0.5, while the box at 9 stands apart,
        // giving two branches: {0,1} and {9}.
        var body = BreakableBody(BreakableShape(new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(9, 0, 0)), Engine.Body("bridge"));
        var graph = new HkdConnectivityGraph();
        var config = HkdIntegrityAnalyzer.Config.Create();
        var results = HkdIntegrityAnalyzer.Results.Create();
        // The default config's acceleration is (0, -9.81, 0).
        Assert.Equal(new Vector3(0, -9.81f, 0), config.LocalAcceleration);

        HkdIntegrityAnalyzer.Analyze(graph, ref config, out results);
        Assert.Equal(HkdIntegrityAnalyzer.BranchType.NONE, results.Type);
        // Before Build the graph is empty: analysis reports NONE and SelectNode gives -1.
        Assert.Equal(-1, HkdIntegrityAnalyzer.SelectNode(ref results, 0.5f));

        Assert.True(graph.Build(body, null));
        Assert.Equal(3, Engine.NodeCount(graph.NativeObject));
        Assert.Equal(2, Engine.BranchCount(graph.NativeObject));
        var node = new HkdConnectivityGraph.Node((hkdConnectivityGraph.Node*)Engine.Node(graph.NativeObject, 1));
        Assert.Equal(new Vector3(1, 0, 0), node.CoM);
        var edge = new HkdConnectivityGraph.Edge((hkdConnectivityGraph.Edge*)Engine.FirstEdge(graph.NativeObject, 0));
        Assert.False(edge.HasNext());
        // Node 0 has one edge, to node 1, pivoted at the shared face x = 0.5.
        Assert.Equal(new Vector3(0.5f, 0, 0), new HkdConnectivityGraph.EdgeInfos((hkdConnectivityGraph.EdgeInfos*)Engine.EdgeInfos((IntPtr)edge.Native)).Pivot);
        var far = new HkdConnectivityGraph.Branch((hkdConnectivityGraph.Branch*)Engine.Branch(graph.NativeObject, 1));
        Assert.Equal(new Vector3(9, 0, 0), far.Leaf.CoM);
        Assert.Equal(new Vector3(9, 0, 0), graph.GetBranchNode(ref far, 0).CoM);

        HkdIntegrityAnalyzer.Analyze(graph, ref config, out results);
        Assert.Equal(HkdIntegrityAnalyzer.BranchType.HANGING, results.Type);
        // With the box at x = 9 unconnected the result is HANGING, and SelectNode with 0f picks
        // node 2, whose branch is anchored on the node at the origin.
        Assert.Equal(2, HkdIntegrityAnalyzer.SelectNode(ref results, 0f));
        var anchor = new HkdConnectivityGraph.BranchData((hkdConnectivityGraph.BranchData*)Engine.ResultsBranchData((IntPtr)results.Native));
        Assert.Equal(new Vector3(0, 0, 0), anchor.Parent.CoM);

        // With 10 as the second argument node 0 gains a second edge, reaching the third node 9
        // away, and analysis then reports NONE.
        Assert.True(graph.Build(body, 10f));
        var edges = new HkdConnectivityGraph.Edge((hkdConnectivityGraph.Edge*)Engine.FirstEdge(graph.NativeObject, 0));
        Assert.True(edges.HasNext());
        Assert.False(edges.Next.HasNext());
        HkdIntegrityAnalyzer.Analyze(graph, ref config, out results);
        Assert.Equal(HkdIntegrityAnalyzer.BranchType.NONE, results.Type);
        config.Clear();
        config.Clear();
        // Clear runs twice on each and leaves both native pointers null.
        results.Clear();
        results.Clear();
        Assert.True(config.Native == null && results.Native == null);
    }

    [Fact]
    public void DestructionDataDisposesItsShapesAndFreesItsEngineDataOnce()
    {
        var shape = BreakableShape(new Vector3(0, 0, 0));
        IntPtr native = shape.NativeObject;
        var data = new HkDestructionData((hkdAssetProcessingUtil.DestructionData*)Engine.NewDestructionData(new[] { native }, 1));
        data.BreakableShapes.Add(shape);
        // The extra Retain keeps the native shape readable after Dispose; the Release at the end
        // balances it.
        Engine.Retain(native);
        Assert.Equal(3, Engine.Count(native));

        data.Dispose();
        data.Dispose();
        // Dispose releases two references (3 → 1), invalidates the shape wrapper and empties the
        // list; the second call changes nothing.
        Assert.Equal(1, Engine.Count(native));
        Assert.False(shape.IsValid());
        Assert.True(data.Native == null);
        Assert.Empty(data.BreakableShapes);
        Engine.Release(native);

        var input = new HkdCreateBodyInput();
        // A new input starts with the identity parent transform.
        Assert.Equal(Matrix.Identity, input.ParentTransform);
        // Unit quaternion about Y (0.36 + 0.64 = 1): the expected matrix has M11 = M33 = 0.28, M13
        // = -0.96, M31 = 0.96 and translation (1, 2, 3).
        var rotation = new Quaternion(0, 0.6f, 0, 0.8f);
        var translation = new Vector3(1, 2, 3);
        Engine.SetParentTransform((IntPtr)input.Native, ref rotation, ref translation);
        var expected = Matrix.CreateFromQuaternion(rotation);
        expected.Translation = translation;
        Assert.Equal(expected, input.ParentTransform);

        IntPtr factoryNative = Engine.NewFactory();
        Engine.Retain(factoryNative);
        var factory = new HkdBreakableBodyFactory((hkdBreakableBodyFactory*)factoryNative);
        Assert.True(factory.Native == (hkdBreakableBodyFactory*)factoryNative);
        factory.Dispose();
        // Dispose releases the wrapper's reference; the Retain above keeps the factory alive, so
        // the count reads 1.
        Assert.Equal(1, Engine.Count(factoryNative));
    }
}
