/*
 * Runs the app end to end. A fixture starts PHP's built-in server on port 18080 with its film
 * store in a temp file. Before each test the store is rewritten, the remembered user name is
 * deleted and the scene is rebuilt. The tests drive Program.Do with text commands and check the
 * screens it returns.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

public class Server : IDisposable
{
	/// <summary>
	/// Handed to the server through FILMS_DB and shared by every test in the class.
	/// </summary>
	public static string Db = Path.GetTempFileName();
	private Process php;

	public Server()
	{
		ProcessStartInfo info = new ProcessStartInfo("php", "-S 127.0.0.1:18080 " + AppContext.BaseDirectory + "../../../../stubs/server/index.php");
		info.Environment["FILMS_DB"] = Db;
		php = Process.Start(info);
		ThreadPool.SetMinThreads(8, 8);
		// Gives the server a second to start listening before the first request.
		Thread.Sleep(1000);
	}

	public void Dispose()
	{
		php.Kill();
	}
}

public class Jobs : IClassFixture<Server>
{
	public Jobs()
	{
		// Three films: two in the first month of one year, one rated twice and one once, and an
		// unrated one in the next month. Single quotes become double quotes.
		File.WriteAllText(Server.Db, "[{'name':'Alien','year':2030,'month':1,'link':'','ratings':{'anna':4,'ben':1}},{'name':'Heat','year':2030,'month':1,'link':'','ratings':{'ben':3}},{'name':'Up','year':2030,'month':2,'link':'','ratings':[]}]".Replace('\'', '"'));
		File.Delete(Path.GetTempPath() + "PlayerPrefs.userName");
		Program.Build("http://127.0.0.1:18080/");
		// An empty command runs frames, so every Start has run before the test acts.
		Program.Do(string.Empty);
	}

	private static string LogIn(string password)
	{
		Program.Do("type User anna");
		Program.Do("type Password " + password);
		return Program.Do("click LoginButton");
	}

	[Fact]
	public void LogInStaysOnAWrongPasswordAndRemembersTheLogin()
	{
		Assert.StartsWith("Login", LogIn("cinema"));
		// A wrong password left the screen at Login; with RememberMe on, the right password moves
		// to the date list and stores the login.
		Program.Do("toggle RememberMe");
		Assert.StartsWith("GetFilmsByDate", LogIn("popcorn"));
		// The rebuilt scene shows the remembered user, and clicking login alone is enough.
		Program.Build("http://127.0.0.1:18080/");
		Assert.EndsWith("user: anna\n", Program.Do(string.Empty));
		Assert.StartsWith("GetFilmsByDate", Program.Do("click LoginButton"));
	}

	[Fact]
	public void FilmsByMonthCrossTheYearsEnd()
	{
		LogIn("popcorn");
		Program.Do("type Year 2029");
		// Index 11 is December, so Next lands on January 2030 and Prev returns to an empty
		// December 2029.
		Program.Do("pick Month 11");
		Assert.Equal("GetFilmsByDate  January 2030\n1. Alien      anna: 4      ben: 1\n2. Heat      ben: 3\n", Program.Do("click Next"));
		Assert.Equal("GetFilmsByDate  December 2029\n", Program.Do("click Prev"));
	}

	[Fact]
	public void FilmsByNameFilterByWatchModeAndTheLeftMenuLogsOut()
	{
		LogIn("popcorn");
		Program.Do("click MenuGetFilmsByName");
		Assert.EndsWith("\n1. Alien      anna: 4      ben: 1\n2. Heat      ben: 3\n", Program.Do("type Name E"));
		Assert.EndsWith("\n1. Alien      anna: 4      ben: 1\n", Program.Do("pick Watchmode 1"));
		Assert.EndsWith("\n1. Heat      ben: 3\n", Program.Do("pick Watchmode 2"));
		Assert.StartsWith("Login", Program.Do("click MenuLogin"));
	}

	[Fact]
	public void FilmsByRatingPutTheBestFirstAndRatingMovesAFilm()
	{
		LogIn("popcorn");
		// The order fits sorting by mean rating: 3 beats (4 + 1) / 2 = 2.5. The unrated film comes
		// last until a vote of 4 lifts it to the top.
		Assert.EndsWith("\n1. Heat      ben: 3\n2. Alien      anna: 4      ben: 1\n3. Up\n", Program.Do("click MenuGetFilmsByRating"));
		Assert.EndsWith("\n1. Up      anna: 4\n2. Heat      ben: 3\n3. Alien      anna: 4      ben: 1\n", Program.Do("vote 3 4"));
	}

	[Fact]
	public void AddFilmRefusesAShortNameOrAYearThatIsNotANumber()
	{
		LogIn("popcorn");
		Program.Do("click AddFilm");
		Program.Do("type FilmName Dun");
		Assert.DoesNotContain("Dun", Program.Do("click AddSubmit"));
		Program.Do("type FilmName Dune");
		Program.Do("type FilmYear 20x0");
		Assert.DoesNotContain("Dune", Program.Do("click AddSubmit"));
		Program.Do("type FilmYear " + DateTime.Now.Year);
		Program.Do("toggle WithRating");
		Assert.EndsWith("\n1. Dune      anna: 2\n", Program.Do("click AddSubmit"));
	}

	[Fact]
	public void ImdbLinkIsSetThenOpened()
	{
		LogIn("popcorn");
		Program.Do("click MenuGetFilmsByRating");
		Program.Do("imdb 3");
		Program.Do("type Link https://www.imdb.com/title/tt0087332/");
		Program.Do("click LinkSubmit");
		StringWriter output = new StringWriter();
		// Standard output is captured because the stub OpenURL prints there.
		Console.SetOut(output);
		Program.Do("imdb 3");
		Assert.StartsWith("open https://www.imdb.com/title/tt0087332/", output.ToString());
	}
}
