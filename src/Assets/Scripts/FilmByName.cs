/*
 * Requests films that match the typed name and the selected watch mode whenever the model is in
 * the GetFilmsByName state; other views also call OnStateChanged directly to reload.
 */
using UnityEngine;
using UnityEngine.UI;

public class FilmByName : MonoBehaviour
{
	public InputField InfName;
	public Dropdown DropWatchmode;
	private FilmByNameController controller;
	private Model model;
	
	private void Start()
	{
		controller = FindObjectOfType<FilmByNameController>();
		model = FindObjectOfType<Model>();
		model.StateChanged += OnStateChanged;
	}

	private void Update()
	{

	}

	public void OnStateChanged()
	{
		if(model.CurState == Model.State.GetFilmsByName)
		{
			// The watch mode is sent as the visible option label, not as its index.
			controller.GetFilmByName(InfName.text, DropWatchmode.options[DropWatchmode.value].text);
		}
	}

	private void OnDestroy()
	{
		model.StateChanged -= OnStateChanged;
	}
}
