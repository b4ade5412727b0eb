/*
 * Starts hidden above its anchor, at its own height, then slides down to anchored zero while the
 * model's state equals StateToShowUp and back up otherwise.
 */
using UnityEngine;

public class TopGuiElement : MonoBehaviour
{
	public Model.State StateToShowUp;
	private RectTransform rectT;
	private Model model;
	public float smoothTime = 0.5f;

	private Vector2 curvelocity = Vector2.zero;
	
	private void Start()
	{
		model = FindObjectOfType<Model>();
		rectT = GetComponent<RectTransform>();
		rectT.anchoredPosition = Vector2.up * rectT.rect.height;
	}

	private void Update()
	{
		if(model.CurState == StateToShowUp)
		{
			// Eases over smoothTime seconds at most 100 units per second; the same velocity is
			// shared by both directions.
			rectT.anchoredPosition = Vector2.SmoothDamp(rectT.anchoredPosition, Vector2.zero, ref curvelocity, smoothTime, 100, Time.deltaTime);
		} else 
		{
			rectT.anchoredPosition = Vector2.SmoothDamp(rectT.anchoredPosition, Vector2.up * rectT.rect.height, ref curvelocity, smoothTime, 100, Time.deltaTime);			
		}
	}
}
