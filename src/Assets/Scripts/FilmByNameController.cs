/// <summary>
/// Requests films by a name and a watch mode through the shared request path.
/// </summary>
public class FilmByNameController : FilmListController
{
	public void GetFilmByName(string name, string mode)
	{
		PHPWrapper.GetFilmsDesc desc = new PHPWrapper.GetFilmsDesc("name");
		desc.form["name"] = name;
		desc.form["mode"] = mode;
		Request(desc);
	}
}
