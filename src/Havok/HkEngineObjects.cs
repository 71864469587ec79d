using System;

namespace Havok
{
    /// <summary>
    /// Wrappers of engine objects that the engine hands over; each holds one reference.
    /// </summary>
    public class HkWorld : HkReferenceObject
    {
        internal HkWorld(IntPtr world) : base(world, false)
        {
        }
    }

    public class HkConstraint : HkReferenceObject
    {
        internal HkConstraint(IntPtr constraint) : base(constraint, false)
        {
        }
    }

    public class HkdBreakableShape : HkReferenceObject
    {
        internal HkdBreakableShape(IntPtr shape) : base(shape, false)
        {
        }
    }

    public class HkdConnection : HkReferenceObject
    {
        internal HkdConnection(IntPtr connection) : base(connection, false)
        {
        }
    }

    public class HkdFixedConnectivity : HkReferenceObject
    {
        internal HkdFixedConnectivity(IntPtr connectivity) : base(connectivity, false)
        {
        }
    }

    /// <summary>
    /// The engine's body replacement event, valid only during the callback.
    /// </summary>
    public struct HkdReplaceBodyEvent
    {
        internal IntPtr Native;

        internal HkdReplaceBodyEvent(IntPtr replaceBodyEvent)
        {
            Native = replaceBodyEvent;
        }
    }

    /// <summary>
    /// One engine break-off point, read in place.
    /// </summary>
    public unsafe struct HkBreakOffPointInfo
    {
        internal void* m_native;

        internal HkBreakOffPointInfo(void* point)
        {
            m_native = point;
        }
    }
}

namespace Havok
{
    /// <summary>
    /// The wrapper's native break-off listener block; its engine part is a break-off parts listener.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
    internal struct HkBreakOffListener
    {
        private long alignmentMember;
    }
}
