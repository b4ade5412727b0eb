/*
 * Lets the user set a film's IMDb link. Show keeps the film id and opens the window, and Submit
 * posts the link and hides the window at once. Once the reply is done, Update refreshes all three
 * film lists, even if the request failed.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetImdbView : MonoBehaviour
{
	public SlidingWindow window;
	public InputField InfLink;
	private PHPWrapper php;
	private PHPWrapper.SetImdbDesc desc;
	private int filmId;

	private void Start()
	{
		php = FindObjectOfType<PHPWrapper>();
	}

	private void Update()
	{
		if(desc != null && desc.done)
		{
			FindObjectOfType<FilmByDate>().OnStateChanged();
			FindObjectOfType<FilmByName>().OnStateChanged();
			FindObjectOfType<FilmByRating>().OnStateChanged();
			desc = null;
		}
	}

	public void Show(int filmId)
	{
		this.filmId = filmId;
		InfLink.text = string.Empty;
		window.Show();
	}

	public void Submit()
	{
		desc = new PHPWrapper.SetImdbDesc(filmId, InfLink.text);
		php.AsyncSetImdb(desc);
		window.Hide();
	}
}
