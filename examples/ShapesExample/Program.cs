/*
 * Creates a convex shape from four corners, puts it twice into a list shape, and prints the
 * reference counts of both before and after the list drops its reference. It then configures a
 * Voronoi fracture, which the using declaration disposes when the top-level statements end.
 */
using Havok;
using VRageMath;

// Starts the engine, builds a convex shape and a list of it, and sets up a Voronoi fracture.
HkBaseSystem.Init(message => Console.WriteLine("engine: " + message));
Console.WriteLine($"Havok {HkBaseSystem.GetVersionInfo()}, main thread: {HkBaseSystem.IsMainThread}");

var corners = new[] { new Vector3(0, 0, 0), new Vector3(2, 0, 0), new Vector3(0, 2, 0), new Vector3(0, 0, 2) };
HkShape convex = new HkConvexVerticesShape(corners, corners.Length);
Console.WriteLine($"convex: {convex.ShapeType}, references {convex.ReferenceCount}, radius {HkConvexShape.DefaultConvexRadius}");

// With HkReferencePolicy.None, initShape drops no reference, so the caller keeps its own reference
// to convex beside the list's.
HkShape list = new HkListShape(new[] { convex, convex }, 2, HkReferencePolicy.None);
Console.WriteLine($"list: {list.ShapeType}, references {list.ReferenceCount}; convex now has {convex.ReferenceCount}");
list.RemoveReference();
Console.WriteLine($"list freed; convex has {convex.ReferenceCount}");

using var fracture = new HkdVoronoiFracture { NumSitesToGenerate = 24, NumIterations = 2, Seed = 1234, RefitType = HkdFracture.RefitPhysicsType.ConvexHull };
Console.WriteLine($"voronoi: sites {fracture.NumSitesToGenerate}, iterations {fracture.NumIterations}, seed {fracture.Seed}, refit {fracture.RefitType}");
