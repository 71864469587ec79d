/*
 * Wraps a native trigger volume built on a rigid body and turns its native callbacks into the
 * managed BodyEvent. The constructor passes the static OnTriggerEvent as a function pointer. Each
 * callback looks up the managed wrapper from the native volume pointer and raises the event
 * through m_events. The overlap queries read the native array of overlapping bodies by size and by
 * index.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Havok;

public class HkTriggerVolume : HkReferenceObject
{
	/// <summary>
	/// Made by the constructor; BodyEvent subscribes through it.
	/// </summary>
	private TriggerVolumeEvents m_events;

	internal unsafe global::HkTriggerVolumeNative* Native => (global::HkTriggerVolumeNative*)m_referencedObject;

	/// <summary>
	/// Makes the engine trigger volume on triggerBody; the engine reports bodies entering and
	/// leaving it through OnTriggerEvent.
	/// </summary>
	public unsafe HkTriggerVolume(HkRigidBody triggerBody)
	{
		m_events = new TriggerVolumeEvents();
		// m_events is created before native code receives the callback pointer, so it already
		// exists when a callback arrives.
		m_referencedObject = (hkReferencedObject*)Module1.hkpTriggerVolume_new(triggerBody.GetNativeObject(), &OnTriggerEvent);
	}

	[UnmanagedCallersOnly]
	private static unsafe void OnTriggerEvent(global::hkpTriggerVolume* volume, global::hkpRigidBody* body, int eventType)
	{
		// If Find returns null, the ?. drops the event. eventType is cast to EventType with no
		// range check.
		Find<HkTriggerVolume>((nint)volume)?.m_events.RaiseBodyEvent(HkRigidBody.FromNative(body), (EventType)eventType);
	}

    public event HkTriggerVolumeBodyEvent BodyEvent
    {
        add
        {
            m_events.BodyEvent += value;
        }
        remove
        {
			m_events.BodyEvent -= value;
        }
    }

    private void Destroy()
    {
    }

	public unsafe int OverlappedBodyCount
	{
        get
        {
    		return Module1.hkArray_GetSize(Module1.hkpTriggerVolume_GetOverlappingBodies((global::hkpTriggerVolume*)m_referencedObject));
        }
	}

	public unsafe HkRigidBody GetOverlappedBody(int index)
    {
    	// Each array slot holds a body pointer, which is read as nint and mapped back to its
    	// managed wrapper. index must lie between 0 and OverlappedBodyCount - 1, because it is not
    	// checked here.
    	return HkRigidBody.FromNative(*(nint*)Module1.hkArray_GetAt(Module1.hkpTriggerVolume_GetOverlappingBodies((global::hkpTriggerVolume*)m_referencedObject), index));
    }

    public unsafe void UpdateOverlaps()
    {
    	Module1.hkpTriggerVolume_UpdateOverlaps((global::hkpTriggerVolume*)m_referencedObject);
    }

    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            try
            {
                Destroy();
            }
            finally
            {
                // The finally makes base cleanup run even if Destroy throws.
                base.Dispose(true);
            }
        }
        else
        {
            base.Dispose(false);
        }
    }
}
