/*
 * Drives the rigid-body and contact wrappers against objects made by native calls, and checks
 * values both through the wrapper and, where a getter exists, straight from the engine. Contact
 * point and property wrappers are read and written over one native contact. A body wrapper is
 * looked up by its native pointer, receives fired contact events only while its callback is
 * enabled, and hears activation changes. Collision events resolve both bodies back to their
 * existing wrappers, and a trigger volume reports entries and exits only once a step runs.
 */
using VRageMath;
using Xunit;

namespace Havok.Tests;

public unsafe class BodyTests
{
    /// <summary>
    /// Static and not readonly because they are passed by ref to native calls, which a readonly
    /// static field cannot be outside a static constructor.
    /// </summary>
    private static Vector3 P = new(1, 2, 3), N = new(0, 1, 0);

    [Fact]
    public void ContactPointReadsAndWritesTheEngineContact()
    {
        var contact = new HkContactPoint((hkContactPoint*)Engine.NewContactPoint(ref P, ref N, 0.25f));
        Assert.Equal(P, contact.Position);
        Assert.Equal(N, contact.Normal);
        // The fourth component of NormalAndDistance carries the distance, so normal (0,1,0) with
        // distance 0.25 reads as (0,1,0,0.25).
        Assert.Equal(new Vector4(0, 1, 0, 0.25f), contact.NormalAndDistance);
        Assert.Equal(0.25f, contact.Distance);

        contact.Position = new Vector3(4, 5, 6);
        contact.NormalAndDistance = new Vector4(1, 0, 0, 0.5f);
        // Setting Distance after NormalAndDistance replaces only w: (1,0,0,0.5) becomes
        // (1,0,0,0.75) and the normal stays.
        contact.Distance = 0.75f;
        Assert.Equal(new Vector3(4, 5, 6), contact.Position);
        Assert.Equal(new Vector4(1, 0, 0, 0.75f), contact.NormalAndDistance);

        // Flip negates the normal, (1,0,0) to (-1,0,0), and leaves the distance at 0.75.
        contact.Flip();
        Assert.Equal(new Vector3(-1, 0, 0), contact.Normal);
        Assert.Equal(0.75f, contact.Distance);

        var used = new HkContactPointProperties((hkpContactPointProperties*)Engine.NewContactProperties(2.5f));
        Assert.Equal(2.5f, used.ImpulseApplied);
        // WasUsed is expected true for an applied impulse of 2.5 and false for 0.
        Assert.True(used.WasUsed);
        Assert.False(new HkContactPointProperties((hkpContactPointProperties*)Engine.NewContactProperties(0f)).WasUsed);
    }

    [Fact]
    public void RigidBodyWrapsOnceAndRaisesEngineContactsAndActivation()
    {
        IntPtr native = Engine.NewBody("crate", IntPtr.Zero);
        var body = HkRigidBody.FromNative((hkpRigidBody*)native);
        // FromNative registers the wrapper, so Get on the same pointer returns that instance
        // rather than a new one.
        Assert.Same(body, HkRigidBody.Get(native));
        Assert.Equal("crate", body.GetNativeObjectName());
        Assert.True(new HkRigidBodyPredicate((hkpRigidBody*)native).HasRigidBody(body));
        Assert.True(new HkRigidBodyNamePredicate("crate").IsRigidBody(body));
        Assert.False(new HkRigidBodyNamePredicate("barrel").IsRigidBody(body));

        var contacts = new List<IntPtr>();
        body.ContactPointCallback += (ref HkContactPointEvent e) => contacts.Add((IntPtr)e.m_native);
        IntPtr contactEvent = Engine.NewContactEvent(native, IntPtr.Zero, ref P, ref N, 0f);
        // The handler is attached but the callback is not yet enabled, so firing is expected to
        // reach nothing and return 0.
        Assert.Equal(0, Engine.FireContactEvent(contactEvent));

        body.ContactPointCallbackEnabled = true;
        // Enabling twice must still leave exactly one engine contact listener.
        body.ContactPointCallbackEnabled = true;
        Assert.Equal(1, Engine.ContactListenerCount(native));
        Engine.FireContactEvent(contactEvent);
        Assert.Equal(contactEvent, Assert.Single(contacts));

        body.ContactPointCallbackEnabled = false;
        Assert.Equal(0, Engine.ContactListenerCount(native));
        Engine.FireContactEvent(contactEvent);
        Assert.Single(contacts);

        var changes = new List<string>();
        body.Activated += e => changes.Add("on " + ((HkRigidBody)e).GetNativeObjectName());
        body.Deactivated += e => changes.Add("off");
        Engine.SetActive(native, 0);
        // Two deactivations in a row raise Deactivated once; the event argument is the body
        // itself, which the cast in the Activated handler relies on.
        Engine.SetActive(native, 0);
        Engine.SetActive(native, 1);
        Assert.Equal(new[] { "off", "on crate" }, changes);

        body.Quality = HkCollidableQualityType.Critical;
        Assert.Equal(HkCollidableQualityType.Critical, body.Quality);
        // 65537 reads back as 1, so the stored delay is truncated to a narrower integer rather
        // than clamped.
        body.ContactPointCallbackDelay = 65537;
        Assert.Equal(1, body.ContactPointCallbackDelay);

        body.Dispose();
        // After Dispose the native body is expected to keep one engine reference, while Get no
        // longer returns the disposed wrapper.
        Assert.Equal(1, Engine.Count(native));
        Assert.NotSame(body, HkRigidBody.Get(native));
    }

    [Fact]
    public void CollisionEventGivesSourceAndBodiesAndTakesImpulseScaling()
    {
        var a = Engine.Body("a");
        var b = Engine.Body("b");
        IntPtr native = Engine.NewContactEvent(a.NativeObject, b.NativeObject, ref P, ref N, 0f);
        var sources = new List<HkCollisionEvent.CallbackSource>();
        // Only b enables its callback, so the event is delivered from b's side and Source reads
        // SecondBody.
        b.ContactPointCallbackEnabled = true;
        b.ContactPointCallback += (ref HkContactPointEvent e) =>
        {
            var collision = new HkCollisionEvent((hkpCollisionEvent*)e.m_native);
            sources.Add(collision.Source);
            // Writes impulse scaling into the engine event through ref e; ImpulseScaling below
            // reads the same native event back.
            HkAddModifierUtil.SetImpulseScalingForContact(ref e, collision.BodyA, collision.BodyB, 0.5f, 20f);
        };

        Engine.FireContactEvent(native);

        Assert.Equal(HkCollisionEvent.CallbackSource.SecondBody, Assert.Single(sources));
        var collisionEvent = new HkCollisionEvent((hkpCollisionEvent*)native);
        // BodyA and BodyB resolve to the wrappers made by Engine.Body, not to new instances.
        Assert.Same(a, collisionEvent.BodyA);
        Assert.Same(b, collisionEvent.BodyB);
        Engine.ImpulseScaling(native, out float fraction, out float maxAcceleration);
        Assert.Equal(0.5f, fraction);
        Assert.Equal(20f, maxAcceleration);
    }

    [Fact]
    public void TriggerVolumeRaisesBodyEventsAndListsTheBodiesInside()
    {
        var volume = new HkTriggerVolume(Engine.Body("trigger"));
        var crate = Engine.Body("crate");
        var ball = Engine.Body("ball");
        var events = new List<(HkRigidBody, EventType)>();
        volume.BodyEvent += (body, type) => events.Add((body, type));

        Engine.TriggerOverlap(volume.NativeObject, crate.NativeObject, 1);
        Engine.TriggerOverlap(volume.NativeObject, ball.NativeObject, 1);
        Engine.TriggerOverlap(volume.NativeObject, ball.NativeObject, 0);
        // Events are reported only on TriggerStep: crate entered, and ball, which entered and left
        // before the step, gives a single EnteredAndLeftEvent.
        Engine.TriggerStep(volume.NativeObject);

        Assert.Equal(new[] { (crate, EventType.EnteredEvent), (ball, EventType.EnteredAndLeftEvent) }, events);
        // OverlappedBodyCount stays 0 until UpdateOverlaps refreshes it; afterwards only crate is
        // listed, since ball has already left.
        Assert.Equal(0, volume.OverlappedBodyCount);
        volume.UpdateOverlaps();
        Assert.Equal(1, volume.OverlappedBodyCount);
        Assert.Same(crate, volume.GetOverlappedBody(0));

        Engine.TriggerOverlap(volume.NativeObject, crate.NativeObject, 0);
        Engine.TriggerStep(volume.NativeObject);
        volume.UpdateOverlaps();
        // crate leaving appears as the third event once the next step runs.
        Assert.Equal((crate, EventType.LeftEvent), events[2]);
        Assert.Equal(0, volume.OverlappedBodyCount);
    }
}
