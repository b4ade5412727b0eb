/*
 * Request starts a background post and keeps its description; a later Update stores the parsed
 * films in the model once it is done. Start must run first.
 */
using UnityEngine;

public class FilmListController : MonoBehaviour
{
	private PHPWrapper php;
	private Model model;
	private PHPWrapper.GetFilmsDesc desc;

	protected void Start()
	{
		php = FindObjectOfType<PHPWrapper>();
		model = FindObjectOfType<Model>();
	}

	protected void Update()
	{
		if(desc != null && desc.done)
		{
			model.FilmsByDate = desc.Films();
			desc = null;
		}
	}

	protected void Request(PHPWrapper.GetFilmsDesc desc)
	{
		// A newer request replaces the pending one, and the older reply is then ignored.
		this.desc = desc;
		php.AsyncGetFilms(desc);
	}
}
