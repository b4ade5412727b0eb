/*
 * Slides a window between three anchors. Show snaps it to the start anchor and targets the show
 * anchor, Hide targets the end anchor, and Update eases it with SmoothDamp over smoothSpeed
 * seconds. The isShowing flag makes repeated Show or Hide calls do nothing.
 */
using UnityEngine;

public class SlidingWindow : MonoBehaviour
{
	[Header("Position")]
	public RectTransform windowPos;
	public RectTransform start;
	public RectTransform show;
	public RectTransform end;
	private RectTransform targetPos;
	private bool isShowing;
	private Vector3 velocity = Vector3.zero;
	public float smoothSpeed = 3.0f;
	private void Start()
	{
	}
	[ContextMenu("Show")]
	public void Show()
	{
		if(!isShowing)
		{
			isShowing = true;
			// Velocity is cleared so that motion left from a previous hide does not carry into the
			// new slide.
			velocity = Vector3.zero;
			windowPos.position = start.position;
			targetPos = show;
		}
	}

	[ContextMenu("Hide")]
	public void Hide()
	{
		if(isShowing)
		{
			isShowing = false;
			targetPos = end;
		}
	}

	private void Update()
	{
		if(targetPos != null)
		{
			windowPos.position = Vector3.SmoothDamp(windowPos.position, targetPos.position, ref velocity, smoothSpeed);
		}
	}
}
