/*
 * Reloads the rating-ordered film list through FilmByRatingController each time the model enters
 * GetFilmsByRating or another view calls OnStateChanged directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class FilmByRating : MonoBehaviour
{
	private FilmByRatingController controller;
	private Model model;
	
	private void Start()
	{
		controller = FindObjectOfType<FilmByRatingController>();
		model = FindObjectOfType<Model>();
		model.StateChanged += OnStateChanged;
	}

	private void Update()
	{

	}

	public void OnStateChanged()
	{
		if(model.CurState == Model.State.GetFilmsByRating)
		{
			controller.GetFilmByRating();
		}
	}

	private void OnDestroy()
	{
		model.StateChanged -= OnStateChanged;
	}
}
