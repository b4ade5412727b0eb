/*
 * Slides a film-entry form between three anchor transforms and sends the entered film through
 * PHPWrapper. Show resets the fields and targets the show anchor, Hide targets the end anchor, and
 * Update eases the window toward whichever target is set. Submit stores an AddFilmDesc that Update
 * checks every frame; once its done flag is set, FilmByDate reloads so the new film appears.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AddFilmView : MonoBehaviour
{
	[Header("Position")]
	public RectTransform windowPos;
	public RectTransform start;
	public RectTransform show;
	public RectTransform end;
	private bool isShowing;
	[Header("UI Fields")]
	public InputField InfFilmName;
	public InputField InfFilmYear;
	public Dropdown DropFilmMonth;
	public Toggle TogWithRating;
	public Dropdown DropRating;

	private PHPWrapper php;
	private PHPWrapper.AddFilmDesc desc;
	private RectTransform targetPos;
	public float smoothSpeed = 3.0f;
	private Vector3 velocity = Vector3.zero;
	
	[ContextMenu("Show")]
	public void Show()
	{
		Show(System.DateTime.Now.Year.ToString(), System.DateTime.Now.Month);
	}

	public void Show(string year, int Month)
	{
		if(!isShowing)
		{
			isShowing = true;
			// Velocity is cleared so motion left over from a previous hide does not carry into the
			// new slide.
			velocity = Vector3.zero;
			windowPos.position = start.position;
			targetPos = show;
			InfFilmName.text = string.Empty;
			InfFilmYear.text = year;
			// Dropdown indexes are zero-based, so month 1 maps to index 0.
			DropFilmMonth.value = Month-1;
			TogWithRating.isOn = false;
			DropRating.value = 2;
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

	public void Submit()
	{
		// Names of three characters or fewer and years outside 1001–2999 are rejected; the form
		// then stays open and nothing is sent.
		if(InfFilmName.text.Length > 3 && Helper.ToInt(InfFilmYear.text) > 1000 && Helper.ToInt(InfFilmYear.text) < 3000)
		{
			// The month is sent as 1–12 text, so index 4 is sent as "5".
			desc = new PHPWrapper.AddFilmDesc(InfFilmName.text, InfFilmYear.text, (DropFilmMonth.value+1).ToString(), TogWithRating.isOn, DropRating.value);
			php.AsyncAddFilm(desc);
			Hide();
		}
	}

	private void Start()
	{
		php = FindObjectOfType<PHPWrapper>();
		List<Dropdown.OptionData> tempList = new List<Dropdown.OptionData>();
		foreach (string item in Helper.Months)
		{
			tempList.Add(new Dropdown.OptionData(item));
		}
		DropFilmMonth.options = tempList;

		tempList = new List<Dropdown.OptionData>();
		foreach (string item in Helper.Ratings)
		{
			tempList.Add(new Dropdown.OptionData(item));
		}
		DropRating.options = tempList;
	}

	private void Update()
	{
		if(targetPos != null)
		{
			windowPos.position = Vector3.SmoothDamp(windowPos.position, targetPos.position, ref velocity, smoothSpeed);
		}
		if(desc != null && desc.done)
		{
			FindObjectOfType<FilmByDate>().OnStateChanged();
			desc = null;
		}
	}
}
