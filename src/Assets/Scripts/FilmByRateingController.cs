public class FilmByRateingController : FilmListController
{
	public void GetFilmByRating()
	{
		Request(new PHPWrapper.GetFilmsDesc("rating"));
	}
}
