/*
 * Holds year and month selectors and asks FilmByDateController for that month's films whenever
 * either one changes or the model enters the GetFilmsByDate state. Other views call OnStateChanged
 * to force a reload after adding or rating a film. Requests are sent only while that state is
 * current.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FilmByDate : MonoBehaviour
{
	public Dropdown DropMonth;
	public InputField InfYear;
	public AddFilmView addFilmObj;
	private FilmByDateController controller;
	private Model model;
	
	private void Start()
	{
		controller = FindObjectOfType<FilmByDateController>();
		model = FindObjectOfType<Model>();
		model.FilmsByDateChanged += OnListGetFilmsByDateChanged;
		model.StateChanged += OnStateChanged;
		InfYear.text = System.DateTime.Now.Year.ToString();
		List<Dropdown.OptionData> tempList = new List<Dropdown.OptionData>();
		foreach(string item in Helper.Months)
		{
			tempList.Add(new Dropdown.OptionData(item));
		}
		DropMonth.options = tempList;
		DropMonth.value = System.DateTime.Now.Month - 1;
		// Both listeners lead into OnStateChanged, so editing the year or month reloads the list.
		DropMonth.onValueChanged.AddListener(OnDateChanged);
		InfYear.onValueChanged.AddListener(OnDateChanged);
	}

	private void Update() 
	{

	}

	public void OnDateChanged(string value)
	{
		OnStateChanged();
	}

	public void OnDateChanged(int value)
	{
		OnStateChanged();
	}

	public void OnDateChanged()
	{
		// The month is converted back to 1–12.
		controller.GetFilmByDate(Helper.ToInt(InfYear.text), (DropMonth.value + 1));
	}

	public void OnStateChanged()
	{
		if(model.CurState == Model.State.GetFilmsByDate)
		{
			OnDateChanged();
		}
	}

	public void OnListGetFilmsByDateChanged()
	{
		Debug.Log("films: " + model.FilmsByDate.Count);
	}

	private void OnDestroy()
	{
		model.FilmsByDateChanged -= OnListGetFilmsByDateChanged;
		model.StateChanged -= OnStateChanged;
	}

	public void OnButAddFilmClicked()
	{
		addFilmObj.Show(InfYear.text, (DropMonth.value + 1));
	}

	public void OnButNext()
	{
		int temp = DropMonth.value + 1;
		// Wraps past the last option: with 12 months, index 11 becomes 0 and the year goes up by
		// one.
		if(temp >= DropMonth.options.Count)
		{
			temp = 0;
			InfYear.text = (Helper.ToInt(InfYear.text) + 1).ToString();
		}
		DropMonth.value = temp;
		OnStateChanged();
	}

	public void OnButPrev()
	{
		int temp = DropMonth.value - 1;
		if(temp < 0)
		{
			// Wraps before the first option to the last one and lowers the year by one.
			temp = DropMonth.options.Count - 1;
			InfYear.text = (Helper.ToInt(InfYear.text) - 1).ToString();
		}
		DropMonth.value = temp;
		OnStateChanged();
	}

}
