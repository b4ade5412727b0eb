/// <summary>
/// Requests films by rating, with no fields beyond the action.
/// </summary>
public class FilmByRatingController : FilmListController
{
	public void GetFilmByRating()
	{
		Request(new PHPWrapper.GetFilmsDesc("rating"));
	}
}
