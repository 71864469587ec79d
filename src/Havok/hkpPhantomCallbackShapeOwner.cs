using System.Runtime.InteropServices;

namespace Havok
{
    /// <summary>
    /// The wrapper's phantom shape: the engine's phantom callback shape, then the handles of the
    /// enter and leave handlers. 48 bytes, as Module1.CreatePhantomCallbackShape allocates.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct hkpPhantomCallbackShapeOwner
    {
        public hkpPhantomCallbackShape Base;
        public PhantomHandle Enter;
        public PhantomHandle Leave;
    }
}

internal partial class Module1
{
    internal static unsafe Havok.hkpPhantomCallbackShapeOwner* InitPhantomCallbackShapeOwner(Havok.hkpPhantomCallbackShapeOwner* self, Havok.HkPhantomHandler enterCallback, Havok.HkPhantomHandler leaveCallback)
    {
        hkpPhantomCallbackShape_init(&self->Base, &OnPhantomOverlap, &OnPhantomDestroyed);
        SetPhantomHandler(InitPhantomHandle(&self->Enter), enterCallback);
        SetPhantomHandler(InitPhantomHandle(&self->Leave), leaveCallback);
        return self;
    }

    /// <summary>
    /// The engine reports a body entering (entering is 1) or leaving the phantom.
    /// </summary>
    [System.Runtime.InteropServices.UnmanagedCallersOnly]
    private static unsafe void OnPhantomOverlap(Havok.hkpPhantomCallbackShapeOwner* self, hkpRigidBody* body, int entering)
    {
        GetPhantomHandler(entering != 0 ? &self->Enter : &self->Leave)?.Invoke(Havok.HkRigidBody.FromNative(body));
    }

    /// <summary>
    /// Called by the engine just before it frees the shape.
    /// </summary>
    [System.Runtime.InteropServices.UnmanagedCallersOnly]
    private static unsafe void OnPhantomDestroyed(Havok.hkpPhantomCallbackShapeOwner* self)
    {
        FreePhantomHandle(&self->Enter);
        FreePhantomHandle(&self->Leave);
    }
}
