/*
 * Tests that each shape wrapper builds the native shape kind it is named for and moves native
 * reference counts as expected. Native state is read back through the Engine test helper.
 * Container tests build children, wrap them under a reference policy, then drop the container to
 * see each child's count return to what the policy set. Other tests check vertices, radius,
 * triangles, materials and placements, load shapes from a text file by index, and drive phantom
 * and batch callbacks.
 */
using VRageMath;
using Xunit;

namespace Havok.Tests;

public unsafe class ShapeTests
{
    /// <summary>
    /// Four corner points of a unit tetrahedron; tests pass either all four or only the first three
    /// as the vertex count.
    /// </summary>
    private static readonly Vector3[] Tetrahedron = { new(0, 0, 0), new(1, 0, 0), new(0, 1, 0), new(0, 0, 1) };

    /// <summary>
    /// Builds a fresh convex vertices shape and rewraps its native pointer as an HkConvexShape, so
    /// each call yields a separate native piece whose count starts at 1.
    /// </summary>
    private static HkConvexShape Piece() => new((hkpConvexShape*)((HkShape)new HkConvexVerticesShape(Tetrahedron, 4)).Native);

    [Fact]
    public void ReferencesMoveOneCountAndTypeIsTheKindBuilt()
    {
        HkShape shape = new HkConvexVerticesShape(Tetrahedron, 4);
        // A newly built shape starts at count 1, held by the caller; AddReference and
        // RemoveReference each move it by exactly one.
        Assert.Equal(1, shape.ReferenceCount);
        shape.AddReference();
        Assert.Equal(2, shape.ReferenceCount);
        shape.RemoveReference();
        Assert.Equal(1, shape.ReferenceCount);
        Assert.Equal(HkShapeType.ConvexVertices, shape.ShapeType);

        // Wrapping the same pointer as another type shares the native object, so HasSameNativeAs
        // compares pointers rather than wrapper kinds; Empty holds a null pointer and matches
        // nothing built.
        Assert.True(shape.HasSameNativeAs(new HkConvexTransformShape((hkpConvexTransformShape*)shape.Native).Base));
        Assert.True(shape.HasSameNativeAs(new HkShapeCollection((hkpShapeCollection*)shape.Native)));
        Assert.False(shape.HasSameNativeAs(HkShape.Empty));
        Assert.True(HkShape.Empty.Native == null);
    }

    [Theory]
    [InlineData(HkReferencePolicy.None, 2)]
    [InlineData(HkReferencePolicy.TakeOwnership, 1)]
    public void ListShapeReferencesItsFirstCountChildren(HkReferencePolicy policy, int childCount)
    {
        HkShape a = new HkConvexVerticesShape(Tetrahedron, 4), b = new HkConvexVerticesShape(Tetrahedron, 4), unused = new HkConvexVerticesShape(Tetrahedron, 4);
        // Only the first 2 of the 3 array entries go into the list, so unused stays at 1. Under
        // None the list adds its own reference to each child (1 + 1 = 2); under TakeOwnership it
        // takes over the caller's reference, leaving 1.
        HkShape list = new HkListShape(new[] { a, b, unused }, 2, policy);

        Assert.Equal(HkShapeType.List, list.ShapeType);
        Assert.Equal(2, Engine.ChildCount(list.NativeObject));
        Assert.Equal(childCount, a.ReferenceCount);
        Assert.Equal(childCount, b.ReferenceCount);
        Assert.Equal(1, unused.ReferenceCount);

        // The extra reference offsets the one the list releases: under None 2 + 1 - 1 = 2, under
        // TakeOwnership 1 + 1 - 1 = 1.
        a.AddReference();
        list.RemoveReference();
        Assert.Equal(childCount, a.ReferenceCount);
    }

    [Theory]
    [InlineData(HkReferencePolicy.None, 2)]
    [InlineData(HkReferencePolicy.TakeOwnership, 1)]
    public void BvShapeReferencesBothShapes(HkReferencePolicy policy, int count)
    {
        HkShape bv = new HkConvexVerticesShape(Tetrahedron, 4), child = new HkConvexVerticesShape(Tetrahedron, 4);
        // The same policy rule as the list applies, so the bounding shape and the child each reach
        // 2 under None and stay at 1 under TakeOwnership.
        HkShape shape = new HkBvShape(bv, child, policy);
        Assert.Equal(HkShapeType.Bv, shape.ShapeType);
        Assert.Equal(count, bv.ReferenceCount);
        Assert.Equal(count, child.ReferenceCount);

        // Adding a reference to each before dropping the Bv shape balances the one it releases on
        // each, so both counts come back unchanged.
        bv.AddReference();
        child.AddReference();
        shape.RemoveReference();
        Assert.Equal(count, bv.ReferenceCount);
        Assert.Equal(count, child.ReferenceCount);
    }

    [Fact]
    public void ConvexVerticesShapeKeepsTheFirstCountVerticesAndItsRadius()
    {
        // A count of 3 keeps only the first three points, and leaving out the radius gives
        // DefaultConvexRadius, which must be positive.
        HkShape shortForm = new HkConvexVerticesShape(Tetrahedron, 3);
        Assert.Equal(3, Engine.VertexCount(shortForm.NativeObject));
        Assert.Equal(HkConvexShape.DefaultConvexRadius, Engine.Radius(shortForm.NativeObject));
        Assert.True(HkConvexShape.DefaultConvexRadius > 0f);

        HkShape full = new HkConvexVerticesShape(Tetrahedron, 4, false, 0.25f);
        Assert.Equal(4, Engine.VertexCount(full.NativeObject));
        Assert.Equal(0.25f, Engine.Radius(full.NativeObject));
        // Vertices come back as Vector4 with w set to 0; index 2 is the third point (0, 1, 0).
        Engine.Vertex(full.NativeObject, 2, out var vertex);
        Assert.Equal(new Vector4(0, 1, 0, 0), vertex);
    }

    [Fact]
    public void CompoundShapeFileGivesItsChildAtIndexOrReportsWhyNot()
    {
        // Init routes engine messages into this list, so failed loads can be checked by their
        // text.
        var messages = new List<string>();
        HkBaseSystem.Init(messages.Add);
        string file = Path.GetTempFileName();
        // The line starting with # does not count as a shape. Shape 0 is the four-point convex
        // piece, and shape 1 is a cylinder from (0, 0, 0) to (0, 2, 0) with radius 0.5.
        File.WriteAllText(file, "# two pieces\nconvex 0 0 0  1 0 0  0 1 0  0 0 1\ncylinder 0 0 0  0 2 0  0.5\n");
        try
        {
            HkShape convex = new HkConvexShape(file, 0);
            Assert.Equal(HkShapeType.ConvexVertices, convex.ShapeType);
            Assert.Equal(4, Engine.VertexCount(convex.NativeObject));
            Assert.Equal(1, convex.ReferenceCount);

            HkShape cylinder = new HkCylinderShape(file, 1);
            Assert.Equal(HkShapeType.Cylinder, cylinder.ShapeType);
            Assert.Equal(0.5f, Engine.Radius(cylinder.NativeObject));
            // No message is logged while both indices are in range.
            Assert.Empty(messages);

            // A failed load leaves a null native pointer and logs the reason, here index 2 past
            // the two shapes, or a missing file named in the message.
            Assert.Equal(IntPtr.Zero, ((HkShape)new HkCylinderShape(file, 2)).NativeObject);
            Assert.Contains(messages, m => m.Contains("has 2 shapes, no shape 2"));
            Assert.Equal(IntPtr.Zero, ((HkShape)new HkConvexShape(file + ".missing", 0)).NativeObject);
            Assert.Contains(messages, m => m.Contains(file + ".missing"));
        }
        finally
        {
            // Runs even when an assertion fails, so the temporary file is always removed.
            File.Delete(file);
        }
    }

    [Fact]
    public void BvCompressedMeshHoldsTheGeometryTrianglesAndPlacedPieces()
    {
        using var geometry = new HkGeometry();
        Vector3 a = new(0, 0, 0), b = new(1, 0, 0), c = new(0, 1, 0);
        // One triangle goes into the geometry, so the mesh built from it reports exactly one
        // triangle.
        Engine.AppendTriangle((IntPtr)geometry.Native, ref a, ref b, ref c, 0);
        var pieces = new List<HkConvexShape> { Piece(), Piece() };
        var placement = Matrix.Identity;
        placement.Translation = new Vector3(5, 6, 7);

        // Each piece pairs with the matrix at the same index; piece 1 gets translation (5, 6, 7),
        // which the mesh stores and returns.
        HkShape mesh = new HkBvCompressedMeshShape(geometry, pieces, new List<Matrix> { Matrix.Identity, placement }, HkWeldingType.None);

        Assert.Equal(HkShapeType.BvCompressedMesh, mesh.ShapeType);
        Assert.Equal(1, Engine.MeshTriangleCount(mesh.NativeObject));
        Assert.Equal(2, Engine.MeshConvexCount(mesh.NativeObject));
        Engine.MeshConvexTranslation(mesh.NativeObject, 1, out var translation);
        Assert.Equal(new Vector3(5, 6, 7), translation);
        // The mesh adds its own reference to each piece (1 to 2), and releasing the mesh brings
        // them back to 1.
        Assert.Equal(2, ((HkShape)pieces[0]).ReferenceCount);
        mesh.RemoveReference();
        Assert.Equal(1, ((HkShape)pieces[1]).ReferenceCount);
    }

    [Fact]
    public void SimpleMeshShapeConvertsOnTheSamePointer()
    {
        var vertices = new List<Vector3> { new(0, 0, 0), new(1, 0, 0), new(0, 1, 0), new(1, 1, 0) };
        // Two triangles from index triples (0, 1, 2) and (1, 3, 2), sharing vertices 1 and 2.
        var indices = new List<int> { 0, 1, 2, 1, 3, 2 };

        var plain = new HkSimpleMeshShape(vertices, indices);
        HkShape shape = plain;
        // Both implicit conversions keep the same native pointer, and converting the collection
        // back to HkSimpleMeshShape does as well.
        HkShapeCollection collection = plain;
        Assert.True(shape.HasSameNativeAs(collection));
        Assert.Equal(HkShapeType.SimpleMesh, shape.ShapeType);
        Assert.Equal(2, Engine.SimpleMeshTriangleCount(shape.NativeObject));
        // Without a material list each triangle reports -1; with one, triangle i takes entry i, so
        // triangle 1 gets 9.
        Assert.Equal(-1, Engine.SimpleMeshMaterial(shape.NativeObject, 0));
        Assert.True(((HkShape)(HkSimpleMeshShape)collection).HasSameNativeAs(shape));

        HkShape withMaterials = new HkSimpleMeshShape(vertices, indices, new List<int> { 7, 9 });
        Assert.Equal(9, Engine.SimpleMeshMaterial(withMaterials.NativeObject, 1));
    }

    [Fact]
    public void PhantomCallsEnterAndLeaveWithTheBodyOnlyOnAChange()
    {
        var entered = new List<HkRigidBody>();
        var left = new List<HkRigidBody>();
        HkShape phantom = new HkPhantomCallbackShape(entered.Add, left.Add);
        var body = Engine.Body("crate");
        Assert.Equal(HkShapeType.PhantomCallback, phantom.ShapeType);

        // Flag 1 reports an overlap starting and 0 its end. The repeated 0 is no change, so each
        // callback fires once with the same body object.
        Engine.PhantomOverlap(phantom.NativeObject, body.NativeObject, 1);
        Engine.PhantomOverlap(phantom.NativeObject, body.NativeObject, 0);
        Engine.PhantomOverlap(phantom.NativeObject, body.NativeObject, 0);

        Assert.Same(body, Assert.Single(entered));
        Assert.Same(body, Assert.Single(left));
        phantom.RemoveReference();
    }

    [Fact]
    public void ShapeBatchGivesCellsAndHandsResultsToTheEngine()
    {
        // The engine batch holds two cells, and GetInfo returns the cell stored at the given
        // index.
        int id = Engine.NewShapeBatch(2, new[] { new Vector3I(1, 2, 3), new Vector3I(-4, 5, 6) });
        var batch = new HkShapeBatch(id);
        Assert.Equal(2, batch.Count);
        batch.GetInfo(1, out var cell);
        Assert.Equal(new Vector3I(-4, 5, 6), cell);

        using var geometry = new HkGeometry();
        var mesh = new HkBvCompressedMeshShape(geometry, new List<HkConvexShape>(), new List<Matrix>(), HkWeldingType.TwoSided);
        // SetResult hands the mesh's native pointer to engine slot 0 and adds a reference, raising
        // the count from 1 to 2.
        batch.SetResult(0, mesh);
        Assert.Equal(mesh.Base.NativeObject, Engine.ShapeBatchResult(id, 0));
        Assert.Equal(2, mesh.Base.ReferenceCount);
    }
}
