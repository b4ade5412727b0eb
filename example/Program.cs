// The start: builds the scene as the Unity editor would, runs its frames and takes a user's actions.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Do applies one command, runs 40 frames so background replies and the Update handlers polling
/// them can settle, and returns Screen's text; the tests call Build and Do directly.
/// </summary>
public static class Program
{
	/// <summary>
	/// Behaviours whose Start has run; Frame adds each one on its first frame. Entries are never
	/// removed, but Build makes new instances, so those still get Start.
	/// </summary>
	private static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

	public static void Main(string[] args)
	{
		Build(args.Length > 0 ? args[0] : "http://127.0.0.1:8080/");
		// The first pass uses an empty line, so the opening screen prints before any input; the
		// loop ends when ReadLine returns null at the end of input.
		for(string line = string.Empty; line != null; line = System.Console.ReadLine())
		{
			System.Console.Write(Do(line));
		}
	}

	private static T Add<T>(string name, Component parent = null) where T : Component, new()
	{
		GameObject go = new GameObject(name);
		if(parent != null)
		{
			go.transform.SetParent(parent.transform, false);
		}
		// The stub GameObject already carries a RectTransform, so Add<RectTransform> returns that
		// one instead of adding a second.
		return go.GetComponent<T>() ?? go.AddComponent<T>();
	}

	public static void Build(string url)
	{
		// Every object made here has a RectTransform, so this removes all that an earlier Build
		// made; the tests rebuild this way before each run.
		foreach(RectTransform old in Object.FindObjectsOfType<RectTransform>())
		{
			Object.Destroy(old.gameObject);
		}
		Add<Model>("Model");
		Add<PHPWrapper>("PHPWrapper").url = url;
		Add<FilmByDateController>("Controllers");
		Add<FilmByNameController>("Controllers");
		Add<FilmByRatingController>("Controllers");

		Login login = Add<Login>("Login");
		login.gameObject.AddComponent<LoginController>();
		login.txt_loginUsername = Add<InputField>("User", login);
		login.txt_loginPw = Add<InputField>("Password", login);
		login.txt_loginPw.onValueChanged.AddListener(text => login.OnPwChanged());
		login.ToogleRememberMe = Add<Toggle>("RememberMe", login);
		Add<Button>("LoginButton", login).onClick.AddListener(login.TryLogin);

		FilmByDate byDate = Add<FilmByDate>("TopByDate");
		byDate.gameObject.AddComponent<TopGuiElement>().StateToShowUp = Model.State.GetFilmsByDate;
		byDate.InfYear = Add<InputField>("Year", byDate);
		byDate.DropMonth = Add<Dropdown>("Month", byDate);
		Add<Button>("Next", byDate).onClick.AddListener(byDate.OnButNext);
		Add<Button>("Prev", byDate).onClick.AddListener(byDate.OnButPrev);
		Add<Button>("AddFilm", byDate).onClick.AddListener(byDate.OnButAddFilmClicked);

		FilmByName byName = Add<FilmByName>("TopByName");
		byName.gameObject.AddComponent<TopGuiElement>().StateToShowUp = Model.State.GetFilmsByName;
		byName.InfName = Add<InputField>("Name", byName);
		byName.InfName.onValueChanged.AddListener(text => byName.OnStateChanged());
		byName.DropWatchmode = Add<Dropdown>("Watchmode", byName);
		// Option order fixes the index that "pick Watchmode" sends: 0 all, 1 watched, 2 unwatched.
		byName.DropWatchmode.options = new[] { "all", "watched", "unwatched" }.Select(mode => new Dropdown.OptionData(mode)).ToList();
		byName.DropWatchmode.onValueChanged.AddListener(index => byName.OnStateChanged());

		Add<FilmByRating>("TopByRating").gameObject.AddComponent<TopGuiElement>().StateToShowUp = Model.State.GetFilmsByRating;

		LeftGui leftGui = Add<LeftGui>("LeftGui");
		leftGui.sliders = new List<RectTransform>();
		// One menu entry per state, named Menu plus the state, e.g. MenuGetFilmsByName; "click"
		// reaches it through OnPointerDown because it has no Button.
		foreach(Model.State state in System.Enum.GetValues<Model.State>())
		{
			LeftGuiElement element = Add<LeftGuiElement>("Menu" + state, leftGui);
			element.setStateTo = state;
			element.slider = Add<RectTransform>("Slider" + state, element).gameObject;
			element.onPointerDown = new LeftGuiElement.EventOnPointerDown();
			element.onPointerDown.AddListener(() => leftGui.OnClickedonElement(element));
		}

		AddFilmView addFilm = Add<AddFilmView>("AddFilmView");
		byDate.addFilmObj = addFilm;
		addFilm.windowPos = addFilm.start = addFilm.show = addFilm.end = (RectTransform)addFilm.transform;
		addFilm.InfFilmName = Add<InputField>("FilmName", addFilm);
		addFilm.InfFilmYear = Add<InputField>("FilmYear", addFilm);
		addFilm.DropFilmMonth = Add<Dropdown>("FilmMonth", addFilm);
		addFilm.TogWithRating = Add<Toggle>("WithRating", addFilm);
		addFilm.DropRating = Add<Dropdown>("FilmRating", addFilm);
		Add<Button>("AddSubmit", addFilm).onClick.AddListener(addFilm.Submit);

		SetImdbView setImdb = Add<SetImdbView>("SetImdbView");
		setImdb.window = setImdb.gameObject.AddComponent<SlidingWindow>();
		setImdb.window.windowPos = setImdb.window.start = setImdb.window.show = setImdb.window.end = (RectTransform)setImdb.transform;
		setImdb.InfLink = Add<InputField>("Link", setImdb);
		Add<Button>("LinkSubmit", setImdb).onClick.AddListener(setImdb.Submit);

		ContentFilms content = Add<ContentFilms>("Content");
		content.scrollbar = Add<Scrollbar>("Scrollbar");
		content.setImdbView = setImdb;
		// The row template sits under Content, so Rows finds the shown rows through
		// template.parent.
		content.template = Add<RectTransform>("Row", content);
		content.templateText = Add<Text>("RowName", content.template);
		content.RatingText = Add<Text>("RowRatings", content.template);
		content.templateImdbButton = Add<Button>("RowImdb", content.template);
		content.templateImdbButton.gameObject.AddComponent<UrlHolder>();
		// The vote panel starts inactive; "vote" finds it as the row's first Animator.
		RectTransform vote = (RectTransform)Add<Animator>("RowVote", content.template).transform;
		vote.gameObject.SetActive(false);
		content.DropRating = Add<Dropdown>("RowRating", vote);
		content.DropRating.gameObject.AddComponent<ObTag>();
	}

	public static void Frame()
	{
		// The list is taken once per frame, so an object created during an Update is first called
		// on the next frame.
		foreach(MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
		{
			// Start runs once, just before a behaviour's first Update, as in Unity.
			if(started.Add(behaviour))
			{
				Call(behaviour, "Start");
			}
			Call(behaviour, "Update");
		}
	}

	private static void Call(MonoBehaviour behaviour, string message)
	{
		// The message is found by exact name. With NonPublic, protected Start and Update inherited
		// from a base class are found, but private ones in a base class are not. A missing method
		// is skipped through ?.
		behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
	}

	private static Transform[] Rows()
	{
		UrlHolder[] links = Object.FindObjectOfType<ContentFilms>().template.parent.GetComponentsInChildren<UrlHolder>();
		// Each UrlHolder sits on a row's link button, so its parent is the row; activeSelf checks
		// only the row itself, not its parents.
		return links.Select(link => link.transform.parent).Where(row => row.gameObject.activeSelf).ToArray();
	}

	public static string Do(string line)
	{
		// Splitting into at most three parts keeps text after the second space whole, e.g. "type
		// Link a b" sets "a b".
		string[] words = line.Split(' ', 3);
		// For a one-word or empty line the name is null, so no object matches, no case runs and
		// only the frames run.
		GameObject target = GameObject.Find(words.ElementAtOrDefault(1));
		ContentFilms content = Object.FindObjectOfType<ContentFilms>();
		switch(words[0])
		{
			case "type":
				target.GetComponent<InputField>().text = words.ElementAtOrDefault(2) ?? string.Empty;
				break;
			case "pick":
				target.GetComponent<Dropdown>().value = int.Parse(words[2]);
				break;
			case "toggle":
				// This flips the field directly; the stub Toggle has no change event, so nothing
				// else is told.
				target.GetComponent<Toggle>().isOn = !target.GetComponent<Toggle>().isOn;
				break;
			case "click":
				// Objects without a Button, such as the left menu entries, get a pointer-down
				// instead.
				if(target.GetComponent<Button>() != null)
				{
					target.GetComponent<Button>().onClick.Invoke();
				} else
				{
					target.GetComponent<IPointerDownHandler>().OnPointerDown(new PointerEventData(null));
				}
				break;
			case "vote":
				// Rows are numbered from 1, as Screen prints them; the panel is opened before its
				// Dropdown is set and submitted.
				RectTransform panel = (RectTransform)Rows()[int.Parse(words[1]) - 1].GetComponentsInChildren<Animator>()[0].transform;
				content.OpenVote(panel);
				Dropdown rating = panel.GetComponentsInChildren<Dropdown>()[0];
				rating.value = int.Parse(words[2]);
				content.SubmitVote(rating);
				break;
			case "imdb":
				content.ImdbPressed(Rows()[int.Parse(words[1]) - 1].GetComponentsInChildren<UrlHolder>()[0]);
				break;
		}
		// About 40 × 10 ms gives a background HTTP reply time to finish and the polling Update
		// handlers time to apply it before the screen is read.
		for(int i = 0; i < 40; i++)
		{
			Frame();
			Thread.Sleep(10);
		}
		return Screen();
	}

	public static string Screen()
	{
		Model model = Object.FindObjectOfType<Model>();
		FilmByDate byDate = Object.FindObjectOfType<FilmByDate>();
		// The header holds the state, the month name for the dropdown index (0 is January) and the
		// year text, e.g. "GetFilmsByDate  December 2029".
		string screen = model.CurState + "  " + Helper.Months[byDate.DropMonth.value] + " " + byDate.InfYear.text;
		if(model.CurState == Model.State.Login)
		{
			// The login screen shows the user field instead of rows.
			return screen + "  user: " + GameObject.Find("User").GetComponent<InputField>().text + "\n";
		}
		Transform[] rows = Rows();
		for(int i = 0; i < rows.Length; i++)
		{
			// Each row joins all of its Text values with no separator.
			screen += "\n" + (i + 1) + ". " + string.Concat(rows[i].GetComponentsInChildren<Text>().Select(text => text.text));
		}
		return screen + "\n";
	}
}
