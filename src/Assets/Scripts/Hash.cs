/*
 * Gives the SHA-256 of a string's UTF-8 bytes as 64 lowercase hex digits.
 */
using System.Security.Cryptography;
using System.Text;

public static class Hash
{
	public static string getHashSha256(string text)
	{
		string hash = string.Empty;
		foreach(byte b in SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(text)))
		{
			hash += b.ToString("x2");
		}
		return hash;
	}
}
