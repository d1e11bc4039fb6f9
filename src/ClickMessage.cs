/*
 * Forwards pointer press and release on a UI element to another GameObject as SendMessage calls,
 * using the method names set on this component.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ClickMessage : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
	public GameObject target;
	public string messageOn;
	public string messageOff;

	void Start ()
	{
	
	}

	public void OnPointerDown (PointerEventData eventData)
	{
		if (target == null) return;
		// An empty name sends nothing. DontRequireReceiver lets the call pass silently when the
		// target has no such method.
		if (messageOn.Length < 1) return;

		target.SendMessage (messageOn, SendMessageOptions.DontRequireReceiver);
	}

	public void OnPointerUp (PointerEventData eventData)
	{
		if (target == null) return;
		if (messageOff.Length < 1) return;

		target.SendMessage (messageOff, SendMessageOptions.DontRequireReceiver);
	}
}
