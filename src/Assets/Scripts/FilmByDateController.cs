/// <summary>
/// Requests one year and month's films, sent as numbers in form fields, through the shared request
/// path.
/// </summary>
public class FilmByDateController : FilmListController
{
	public void GetFilmByDate(int year, int month)
	{
		PHPWrapper.GetFilmsDesc desc = new PHPWrapper.GetFilmsDesc("date");
		desc.form["year"] = year.ToString();
		desc.form["month"] = month.ToString();
		Request(desc);
	}
}
