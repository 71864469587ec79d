/*
 * Tests HkBaseSystem startup and the small engine-backed value holders. Init marks the calling
 * thread as the initialized main thread, records stack base and size in PoolStorage, and forwards
 * engine error messages to the given log, or drops them when it is null. Thread state is per
 * thread, so a new thread reports itself uninitialized. Holders keep a native block that Dispose
 * frees and nulls, and a repeated Dispose must not fail.
 */
using VRageMath;
using Xunit;

namespace Havok.Tests;

public class StartupTests
{
    [Fact]
    public void InitSetsUpThreadAndRoutesEngineErrorsToLog()
    {
        var messages = new List<string>();
        // The stack size 1 << 16 = 65536 is stored unchanged, and a nonzero stack base is
        // recorded.
        HkBaseSystem.Init(1 << 16, messages.Add);

        Assert.True(HkBaseSystem.IsMainThread);
        Assert.True(HkBaseSystem.IsThreadInitialized);
        Assert.Equal("Main", HkBaseSystem.ThreadName);
        Assert.NotEqual(0u, PoolStorage.stackBase);
        Assert.Equal(1 << 16, PoolStorage.stackSize);
        Assert.Equal("Release(0), 1700, [S]", HkBaseSystem.GetVersionInfo());

        // Loading from a missing path fails, and the message naming that path reaches the log.
        new HkConvexShape("/no/such/shapes.txt", 0);
        Assert.Contains(messages, m => m.Contains("/no/such/shapes.txt"));
    }

    [Fact]
    public void ThreadInfoIsPerThreadAndMessagesWithoutLogAreDropped()
    {
        // With a null log, the failing load below must still return a null pointer without
        // throwing.
        HkBaseSystem.Init(null);
        bool otherInitialized = true;
        // Starts true, so a false result shows the other thread read its own uninitialized state.
        var other = new Thread(() => otherInitialized = HkBaseSystem.IsThreadInitialized);
        other.Start();
        other.Join();
        Assert.False(otherInitialized);

        var shape = new HkConvexShape("/no/such/shapes.txt", 0);
        Assert.True(shape.Base.NativeObject == IntPtr.Zero);
    }

    [Fact]
    public void MassPropertiesAndGeometryKeepTheirEngineBlocksAndFreeThemOnce()
    {
        var mass = new HkMassProperties();
        mass.Volume = 2.5f;
        Assert.Equal(2.5f, mass.Volume);
        mass.Dispose();
        // The second Dispose must not throw, and the pointer stays null.
        mass.Dispose();
        unsafe { Assert.True(mass.m_native == null); }

        var geometry = new HkGeometry();
        Assert.Equal(0, geometry.VertexCount);
        unsafe
        {
            Vector3 a = new(1, 2, 3), b = new(4, 5, 6), c = new(7, 8, 9);
            Engine.AppendTriangle((IntPtr)geometry.Native, ref a, ref b, ref c, 0);
        }
        // Appending one triangle adds its three corners; index 1 is corner b.
        Assert.Equal(3, geometry.VertexCount);
        Assert.Equal(new Vector3(4, 5, 6), geometry.GetVertex(1));
        geometry.Dispose();
        geometry.Dispose();
        unsafe { Assert.True(geometry.Native == null); }
    }

    [Fact]
    public void ContactUserDataGivesBackWhatWasStored()
    {
        Assert.Equal(0.5f, HkContactUserData.Float(0.5f).AsFloat);
        Assert.Equal(0xDEADBEEFu, HkContactUserData.UInt(0xDEADBEEFu).AsUint);
        Assert.Equal(new IntPtr(0x123456789AL), HkContactUserData.IntPtr(new IntPtr(0x123456789AL)).AsPointer);
        // UInt 5 read back through AsPointer gives 5, so the integer and pointer views share the
        // same storage.
        Assert.Equal((IntPtr)5, HkContactUserData.UInt(5).AsPointer);
    }

    [Fact]
    public void KeyFrameAndAccelerationInfoKeepAllFourComponents()
    {
        using var keyFrame = new HkKeyFrameInfo();
        keyFrame.Position = new Vector4(1, 2, 3, 4);
        Assert.Equal(new Vector4(1, 2, 3, 4), keyFrame.Position);

        using var acceleration = new HkAccelerationInfo();
        acceleration.LinearPositionFactor = new Vector4(-1, 0.5f, 8, 16);
        Assert.Equal(new Vector4(-1, 0.5f, 8, 16), acceleration.LinearPositionFactor);

        keyFrame.Dispose();
        keyFrame.Dispose();
        acceleration.Dispose();
        acceleration.Dispose();
        // Both holders are disposed again by using at scope end, so that later release must be
        // harmless too.
        unsafe { Assert.True(keyFrame.Native == null && acceleration.Native == null); }
    }
}
