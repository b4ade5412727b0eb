/*
 * Holds the current screen state and the latest film list. Each assignment to either raises its
 * event, even when the value is unchanged, and the listeners run inside the setter.
 */
using System.Collections.Generic;
using UnityEngine;

public class Model : MonoBehaviour
{
	public enum State
	{
		Login,
		GetFilmsByDate,
		GetFilmsByName,
		GetFilmsByRating
	}

	public class Film
	{
		public int id;
		public string name;
		public string link = string.Empty;
		public List<FilmRating> filmRatings = new List<FilmRating>();
	}

	public class FilmRating
	{
		public string username;
		public int value;
	}

	public event System.Action StateChanged;
	public event System.Action FilmsByDateChanged;
	private State curState = State.Login;
	private List<Film> filmsByDate = new List<Film>();

	public State CurState
	{
		get { return curState; }
		set
		{
			curState = value;
			if(StateChanged != null)
			{
				StateChanged();
			}
		}
	}

	/// <summary>
	/// Every film query writes its result here, whether it is by date or not.
	/// </summary>
	public List<Film> FilmsByDate
	{
		get { return filmsByDate; }
		set
		{
			filmsByDate = value;
			if(FilmsByDateChanged != null)
			{
				FilmsByDateChanged();
			}
		}
	}
}
