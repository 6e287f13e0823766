/*
 * Lets code attach a click callback to a UI object at runtime. The EventSystem calls
 * OnPointerClick, which forwards the event data to the handler if one is set.
 */
using UnityEngine;
using UnityEngine.EventSystems;

// Handles UI event
public delegate void pointerClickHandlerFunc(PointerEventData data);

public class RelayEventTrigger : EventTrigger
{
	public pointerClickHandlerFunc pointerClickHandler;

	public void SetPointerClick(pointerClickHandlerFunc pointerClickEventHandler)
	{
		// This replaces any earlier handler rather than adding to it.
		pointerClickHandler = pointerClickEventHandler;
	}
	
	public override void OnPointerClick(PointerEventData data)
	{
		if (pointerClickHandler != null)
		{
			pointerClickHandler(data);
		}
	}
}
