/*
 * Holds the BodyEvent handlers for one trigger volume. Adding and removing handlers are
 * synchronized on the instance. RaiseBodyEvent copies the delegate into a local first, so a
 * concurrent removal cannot null it between the check and the call.
 */
using System;
using System.Runtime.CompilerServices;

namespace Havok;

internal class TriggerVolumeEvents
{
	private HkTriggerVolumeBodyEvent m_bodyEvent;

	public event HkTriggerVolumeBodyEvent BodyEvent
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			m_bodyEvent = (HkTriggerVolumeBodyEvent)Delegate.Combine(m_bodyEvent, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			m_bodyEvent = (HkTriggerVolumeBodyEvent)Delegate.Remove(m_bodyEvent, value);
		}
	}

	public void RaiseBodyEvent(HkRigidBody body, EventType eventType)
	{
		HkTriggerVolumeBodyEvent handler = m_bodyEvent;
		if (handler != null)
		{
			handler(body, eventType);
		}
	}
}
