/*
 * Forwards a pointer-down on a menu entry to an inspector-configured UnityEvent, and holds the
 * model state the entry selects along with its slider object.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class LeftGuiElement : MonoBehaviour, IPointerDownHandler
{
	public Model.State setStateTo;
	public GameObject slider;
	public EventOnPointerDown onPointerDown;
	private void Start()
	{

	}

	private void Update()
	{

	}

	public void OnPointerDown(PointerEventData eventData)
	{
		Debug.Log("calendar");
		onPointerDown.Invoke();
	}


	/// <summary>
	/// A serializable subclass, so the event can be edited in the inspector.
	/// </summary>
	[System.Serializable]
	public class EventOnPointerDown : UnityEngine.Events.UnityEvent
	{

	}
}
