/*
 * Holds a film's IMDb URL and id on a button for ContentFilms.ImdbPressed; filmId stays -1 until a
 * row sets it.
 */
using UnityEngine;

public class UrlHolder : MonoBehaviour
{
	public string ImdbUrl;
	public int filmId = -1;
	private void Start()
	{

	}

	private void Update()
	{

	}
}
