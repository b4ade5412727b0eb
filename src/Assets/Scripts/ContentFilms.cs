/*
 * Rebuilds a scrolling list of film rows whenever the model's FilmsByDate list changes, and sends
 * rating votes. For each film it writes the name, ratings, IMDb button and the user's own rating
 * into shared template widgets and then clones the template, so each clone copies the values set
 * just before it. A vote stores a RateFilmDesc that Update checks; when it is done, all three film
 * views reload. Update also scales the panel to zero in the Login state and to full size
 * otherwise.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ContentFilms : MonoBehaviour
{
	public RectTransform template;
	public Text templateText;
	public Text RatingText;
	public Button templateImdbButton;
	public Dropdown DropRating;
	public Scrollbar scrollbar;
	private Model model;
	private RectTransform rectT;
	private Vector2 ScaleVelocity = Vector2.zero;
	private Model.State oldState;
	private PHPWrapper php;
	private PHPWrapper.RateFilmDesc desc;
	public SetImdbView setImdbView;
	private ColorBlock defaultImdbColor;

	/// <summary>
	/// Row clones from the last rebuild, destroyed at the start of the next one.
	/// </summary>
	private List<RectTransform> ContentElements = new List<RectTransform>();
	/// <summary>
	/// Objects passed to OpenVote, which are also destroyed on each rebuild.
	/// </summary>
	private List<RectTransform> destroyOnDestroy = new List<RectTransform>();
	
	private void Activate()
	{
	}

	private void Start()
	{
		model = FindObjectOfType<Model>();
		oldState = model.CurState;
		rectT = GetComponent<RectTransform>();
		php = FindObjectOfType<PHPWrapper>();
		model.FilmsByDateChanged += OnListGetFilmsByDateChanged;
		// The template is hidden so that only the clones show; each clone is activated after it is
		// instantiated.
		template.gameObject.SetActive(false);
		rectT.localScale = Vector3.zero;
		// Keeps the original button colours so a film with a link can restore them after a film
		// without one grayed the shared template.
		defaultImdbColor = templateImdbButton.colors;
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

		Vector2 target = model.CurState == Model.State.Login ? Vector2.zero : Vector2.one;
		rectT.localScale = Vector2.SmoothDamp(rectT.localScale, target, ref ScaleVelocity, 1, 100, Time.deltaTime); 
	}

	private void OnListGetFilmsByDateChanged()
	{
		foreach (var item in destroyOnDestroy)
		{
			Destroy(item.gameObject);
		}
		destroyOnDestroy.Clear();
		foreach (var item in ContentElements)
		{
			Destroy(item.gameObject);
		}
		ContentElements.Clear();
		List<Dropdown.OptionData> tempList = new List<Dropdown.OptionData>();
		foreach (string item in Helper.Ratings)
		{
			tempList.Add(new Dropdown.OptionData(item));
		}
		for (int i = 0; i < model.FilmsByDate.Count; i++)
		{
			Model.Film film = model.FilmsByDate[i];
			// Index 2 is the default when the current user has no rating for this film.
			int myRating = 2;
			templateText.text = film.name;
			RatingText.text = string.Empty;
			foreach (var item in film.filmRatings)
			{
				RatingText.text += "      " + item.username + ": " + item.value;
				// If the current user appears more than once, the last entry wins.
				if(item.username == php.GetMyName())
				{
					myRating = item.value;
				}
			}


			//imdbButton stuff
			if(film.link == string.Empty)
			{
				templateImdbButton.gameObject.SetActive(true);
				ColorBlock cb = templateImdbButton.colors;
				cb.normalColor = Color.gray;
				cb.highlightedColor = Color.Lerp(cb.normalColor, Color.black, 0.2f);
				templateImdbButton.colors = cb;
				templateImdbButton.GetComponent<UrlHolder>().ImdbUrl = string.Empty;
			} else
			{
				templateImdbButton.gameObject.SetActive(true);
				templateImdbButton.GetComponent<UrlHolder>().ImdbUrl = film.link;
				templateImdbButton.colors = defaultImdbColor;
			}
			templateImdbButton.GetComponent<UrlHolder>().filmId = film.id;
			
			//Drop down stuff
			DropRating.options = tempList;
			DropRating.value = myRating;
			// The film id is stored on the dropdown, so SubmitVote can read it back from the
			// cloned row.
			DropRating.GetComponent<ObTag>().ob = film.id;
			
			//Template stuff
			RectTransform thisClone = Instantiate(template);
			thisClone.SetParent(template.parent, false);
			// Rows stack downward, with row i placed i × (height + 10) below the template; at
			// height 50, row 2 sits 120 lower.
			thisClone.localPosition = new Vector3(template.localPosition.x, template.localPosition.y - (template.rect.height + 10) * i, template.localPosition.z);
			thisClone.gameObject.SetActive(true);
			ContentElements.Add(thisClone);
			// This is true only on the first row after a state change, so the scroll resets to the
			// top once; an empty list never resets it.
			if(oldState != model.CurState)
			{
				scrollbar.value = 1;
				oldState = model.CurState;
			}
		}
	}

	private void OnDestroy()
	{
		model.FilmsByDateChanged -= OnListGetFilmsByDateChanged;
	}

	public void OpenVote(RectTransform sender) 
	{
		// Visibility and the animator's "show" flag are toggled together.
		sender.gameObject.SetActive(!sender.gameObject.activeSelf);
		destroyOnDestroy.Add(sender);
		Animator anim = sender.GetComponent<Animator>();
		anim.SetBool("show", !anim.GetBool("show"));
	}

	public void SubmitVote(Dropdown togRating)
	{
		int value = togRating.value;
		int id = togRating.GetComponent<ObTag>().ob;
		Debug.Log("id: " + id + "   value: " + value);
		desc = new PHPWrapper.RateFilmDesc(id, value);
		php.AsyncRateFilm(desc);
	}

	public void ImdbPressed(UrlHolder urlH)
	{
		// An empty URL sends the film id to SetImdbView so a link can be entered.
		if(urlH.ImdbUrl != string.Empty)
		{
			Application.OpenURL(urlH.ImdbUrl);
		} else
		{
			setImdbView.Show(urlH.filmId);
		}
	}
}
