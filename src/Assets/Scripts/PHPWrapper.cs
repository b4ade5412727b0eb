/*
 * Talks to the server by HTTP POST. Each request is a description whose form fields are sent
 * URL-encoded from a new thread; the reply text goes into answer, and done is raised last. Callers
 * keep the description and poll done from Update, so no callback reaches the main thread. The name
 * and hash given to AsyncLogin are kept and added to every later request.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using UnityEngine;

public class PHPWrapper : MonoBehaviour
{
	public string url = "http://127.0.0.1:8080/";
	/// <summary>
	/// One client is shared by all requests.
	/// </summary>
	private static HttpClient client = new HttpClient();
	private string myName = string.Empty;
	private string myHash = string.Empty;

	public class Desc
	{
		public Dictionary<string, string> form = new Dictionary<string, string>();
		public string answer = string.Empty;
		/// <summary>
		/// Volatile so that a polling thread sees the flag. Because it is written after answer,
		/// answer is complete once done reads true.
		/// </summary>
		public volatile bool done;
	}

	public class LoginDesc : Desc
	{
		public LoginDesc(string name, string pwHash)
		{
			form["action"] = "login";
			form["user"] = name;
			form["hash"] = pwHash;
		}
	}

	public class GetFilmsDesc : Desc
	{
		public GetFilmsDesc(string by)
		{
			form["action"] = by;
		}

		public List<Model.Film> Films()
		{
			List<Model.Film> films = new List<Model.Film>();
			// Each non-empty line is one film: tab-separated id, name and link, then user/value
			// pairs. For example, fields 7, X, empty, u, 4 give film 7 with no link and one rating
			// of 4 by u; an unpaired last field is skipped.
			foreach(string line in answer.Split('\n', System.StringSplitOptions.RemoveEmptyEntries))
			{
				string[] fields = line.Split('\t');
				Model.Film film = new Model.Film();
				film.id = Helper.ToInt(fields[0]);
				film.name = fields[1];
				film.link = fields[2];
				for(int i = 3; i + 1 < fields.Length; i += 2)
				{
					film.filmRatings.Add(new Model.FilmRating { username = fields[i], value = Helper.ToInt(fields[i + 1]) });
				}
				films.Add(film);
			}
			return films;
		}
	}

	public class AddFilmDesc : Desc
	{
		public AddFilmDesc(string name, string year, string month, bool withRating, int rating)
		{
			form["action"] = "add";
			form["name"] = name;
			form["year"] = year;
			form["month"] = month;
			// The rating is sent only when withRating is set.
			if(withRating)
			{
				form["rating"] = rating.ToString();
			}
		}
	}

	public class RateFilmDesc : Desc
	{
		public RateFilmDesc(int id, int value)
		{
			form["action"] = "rate";
			form["id"] = id.ToString();
			form["value"] = value.ToString();
		}
	}

	public class SetImdbDesc : Desc
	{
		public SetImdbDesc(int id, string link)
		{
			form["action"] = "imdb";
			form["id"] = id.ToString();
			form["link"] = link;
		}
	}

	public string GetMyName()
	{
		return myName;
	}

	public void AsyncLogin(LoginDesc desc)
	{
		// These are stored before any reply, so later requests carry them whatever the server
		// answers.
		myName = desc.form["user"];
		myHash = desc.form["hash"];
		Post(desc);
	}

	public void AsyncGetFilms(GetFilmsDesc desc)
	{
		Post(desc);
	}

	public void AsyncAddFilm(AddFilmDesc desc)
	{
		Post(desc);
	}

	public void AsyncRateFilm(RateFilmDesc desc)
	{
		Post(desc);
	}

	public void AsyncSetImdb(SetImdbDesc desc)
	{
		Post(desc);
	}

	private void Post(Desc desc)
	{
		// This overwrites any user and hash in the form; for a login they equal the values just
		// stored.
		desc.form["user"] = myName;
		desc.form["hash"] = myHash;
		new Thread(() =>
		{
			try
			{
				HttpResponseMessage response = client.PostAsync(url, new FormUrlEncodedContent(desc.form)).Result;
				desc.answer = response.EnsureSuccessStatusCode().Content.ReadAsStringAsync().Result;
			}
			catch(System.Exception e)
			{
				Debug.Log(e.Message);
			}
			// Set on failure too, with answer left empty, so a poller always finishes.
			desc.done = true;
		}).Start();
	}
}
