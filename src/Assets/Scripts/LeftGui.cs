/*
 * Drives the side menu, in which each LeftGuiElement child names a model state that a click
 * selects. Every frame, the child that matches the current state has its slider object shown and
 * the other sliders hidden. The whole panel slides left by its own width during Login and back to
 * x = 0 otherwise.
 */
using System.Collections.Generic;
using UnityEngine;

public class LeftGui : MonoBehaviour
{
	public List<RectTransform> sliders;
	private Model model;
	private List<Child> children;
	private RectTransform recT;
	private Vector2 sliderSpeed = Vector2.zero;
	private Vector2 curSliderPos = Vector2.zero;
	private Vector3 velocity = Vector3.zero;

	private struct Child
	{
		public RectTransform rectT;
		public LeftGuiElement skript;
		public GameObject slider;
		public Child(RectTransform rectT, LeftGuiElement skript, GameObject slider)
		{
			this.rectT = rectT;
			this.skript = skript;
			this.slider = slider;
		}
	}

	private void Start()
	{
		model = FindObjectOfType<Model>();
		recT = GetComponent<RectTransform>();
		children = new List<Child>();
		// The list is gathered once, and by default GetComponentsInChildren skips inactive
		// objects, so elements that are inactive at start or added later are never tracked.
		foreach (LeftGuiElement item in transform.GetComponentsInChildren<LeftGuiElement>())
		{
			children.Add(new Child(item.GetComponent<RectTransform>(), item, item.slider));
		}

	}

	private void Update()
	{
		Vector2 target = Vector2.zero;
		foreach (Child item in children)
		{
			// If no child matches the state, the target stays at zero.
			if(item.skript.setStateTo == model.CurState)
			{
				target = item.rectT.anchoredPosition;
				if(!item.slider.activeSelf)
				{
					item.slider.SetActive(true);
				}
			} else
			{
				if(item.slider.activeSelf)
				{
					item.slider.SetActive(false);
				}
			}
		}
		// Eases toward the matching child's anchored position over about one second, at most 100
		// units per second.
		curSliderPos = Vector2.SmoothDamp(curSliderPos, target, ref sliderSpeed, 1f, 100f, Time.deltaTime);
		foreach (var item in sliders)
		{
		}
		// A panel 200 wide is moved to -200, fully out of view, on the login screen.
		float targetX = model.CurState == Model.State.Login ? -recT.rect.width : 0;
		recT.anchoredPosition = Vector3.SmoothDamp(recT.anchoredPosition, ClassExtensions.NewX(recT.anchoredPosition, targetX), ref velocity, 1);
	}

	public void OnClickedonElement(LeftGuiElement element)
	{
		Debug.Log("leftGui: " + element.setStateTo.ToString());
		model.CurState = element.setStateTo;
	}

}
