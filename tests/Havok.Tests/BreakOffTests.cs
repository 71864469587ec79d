/*
 * Checks the break-off utility against list-shape bodies made of boxes spaced one unit apart.
 * Limits set through the wrapper are read back from the engine by kind and key. Engine contact
 * impulses above a limit call the body's BreakLogicHandler, and its answer decides whether the
 * piece leaves the list shape.
 */
using VRageMath;
using Xunit;

namespace Havok.Tests;

public unsafe class BreakOffTests
{
    /// <summary>
    /// Kind codes for Engine.BreakOffLimit: a per-piece limit, a whole-entity limit and the
    /// constraint impulse limit.
    /// </summary>
    private const int Piece = 0, Entity = 1, Constraint = 2;

    private static HkRigidBody BodyWithPieces(string name, int count)
    {
        // count boxes of half size 0.5 centred at x = 0, 1, 2 and so on, each a child piece of a
        // list shape that takes ownership of them.
        var pieces = Enumerable.Range(0, count).Select(i => (HkShape)Engine.Box(new Vector3(i, 0, 0), 0.5f)).ToArray();
        return Engine.Body(name, new HkListShape(pieces, count, HkReferencePolicy.TakeOwnership));
    }

    private static int Pieces(HkRigidBody body) => Engine.ChildCount(Engine.ShapeOf(body.NativeObject));

    [Fact]
    public void ImpulseOverAPieceLimitAsksTheBodyAndBreaksThePieceOff()
    {
        var util = new HkBreakOffPartsUtil();
        var wall = BodyWithPieces("wall", 3);
        var ball = Engine.Body("ball");
        var asked = new List<(HkRigidBody, uint, float)>();
        wall.BreakLogicHandler = (other, key, limit) => { asked.Add((other, key, limit)); return HkBreakOffLogicResult.BreakOff; };

        util.MarkPieceBreakable(wall, 1, 96f);
        Assert.Equal(96f, Engine.BreakOffLimit((IntPtr)util.Native, wall.NativeObject, Piece, 1));
        Assert.Equal(0, Engine.ContactImpulse((IntPtr)util.Native, wall.NativeObject, ball.NativeObject, 1, 90f));
        // Against the limit of 96 on key 1, an impulse of 90 breaks nothing (0) and 100 breaks
        // (1); only the second asks the handler.
        Assert.Equal(1, Engine.ContactImpulse((IntPtr)util.Native, wall.NativeObject, ball.NativeObject, 1, 100f));

        Assert.Equal((ball, 1u, 96f), Assert.Single(asked));
        Assert.Equal(2, Pieces(wall));
        // After the break the child count drops from 3 to 2 while key 1's slot reads empty, so the
        // other keys keep their numbers.
        Assert.Equal(IntPtr.Zero, Engine.Child(Engine.ShapeOf(wall.NativeObject), 1));
    }

    [Fact]
    public void AnUnmarkedPieceDoesNotBreakAndDoNotBreakOffIsObeyed()
    {
        var util = new HkBreakOffPartsUtil();
        var wall = BodyWithPieces("wall", 3);
        var ball = Engine.Body("ball");
        int asked = 0;
        wall.BreakLogicHandler = (other, key, limit) => { asked++; return HkBreakOffLogicResult.DoNotBreakOff; };

        Assert.Equal(0, Engine.ContactImpulse((IntPtr)util.Native, wall.NativeObject, ball.NativeObject, 2, 1000f));
        Assert.Equal(0, asked);

        util.MarkEntityBreakable(wall, 8f);
        Assert.Equal(0, Engine.ContactImpulse((IntPtr)util.Native, wall.NativeObject, ball.NativeObject, 2, 1000f));
        // With an entity limit of 8, the 1000 impulse asks the handler once, and DoNotBreakOff
        // leaves all 3 pieces.
        Assert.Equal(1, asked);
        Assert.Equal(3, Pieces(wall));

        util.UnmarkEntityBreakable(wall);
        // -1 is what the engine reports when no limit is set.
        Assert.Equal(-1f, Engine.BreakOffLimit((IntPtr)util.Native, wall.NativeObject, Entity, 0));
        Assert.Equal(0, Engine.ContactImpulse((IntPtr)util.Native, wall.NativeObject, ball.NativeObject, 2, 1000f));
        Assert.Equal(1, asked);
    }

    [Fact]
    public void LimitsChangeInTheEngineAndKeysLeaveTheListShape()
    {
        var util = new HkBreakOffPartsUtil();
        var wall = BodyWithPieces("wall", 4);
        util.MarkPieceBreakable(wall, 3, 4f);
        util.UnmarkPieceBreakable(wall, 3);
        Assert.Equal(-1f, Engine.BreakOffLimit((IntPtr)util.Native, wall.NativeObject, Piece, 3));
        util.SetMaxConstraintImpulse(wall, 2.5f);
        Assert.Equal(2.5f, Engine.BreakOffLimit((IntPtr)util.Native, wall.NativeObject, Constraint, 0));

        // Only the first 1 of the given keys is removed: key 0 goes, key 2 stays, and the child
        // count falls from 4 to 3.
        HkBreakOffPartsUtil.RemoveKeysFromListShape(wall, new uint[] { 0, 2 }, 1);
        IntPtr list = Engine.ShapeOf(wall.NativeObject);
        Assert.Equal(3, Engine.ChildCount(list));
        Assert.Equal(IntPtr.Zero, Engine.Child(list, 0));
        Assert.NotEqual(IntPtr.Zero, Engine.Child(list, 2));
    }
}
