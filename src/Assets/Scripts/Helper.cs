/// <summary>
/// Holds month and rating names indexed from 0 (January, Awful), and ToInt, which gives 0 for text
/// that is not an integer.
/// </summary>
public static class Helper
{
	public static string[] Months = { "January", "February", "March", "April", "May", "June", "July", "August", "September", "October", "November", "December" };
	public static string[] Ratings = { "Awful", "Bad", "Okay", "Good", "Great" };

	public static int ToInt(string text)
	{
		int number;
		int.TryParse(text, out number);
		return number;
	}
}
