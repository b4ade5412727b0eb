/*
 * Posts a login. In a later Update, once the reply is done, it moves the model to the date list if
 * the answer is "ok", and saves the credentials when asked.
 */
using UnityEngine;

public class LoginController : MonoBehaviour
{
	private PHPWrapper php;
	private Model model;
	private PHPWrapper.LoginDesc desc;
	private bool remember;

	private void Start()
	{
		php = FindObjectOfType<PHPWrapper>();
		model = FindObjectOfType<Model>();
	}

	private void Update()
	{
		if(desc != null && desc.done)
		{
			if(desc.answer == "ok")
			{
				if(remember)
				{
					Settings.SetUserLogin(desc.form["user"], desc.form["hash"]);
				}
				model.CurState = Model.State.GetFilmsByDate;
			}
			desc = null;
		}
	}

	public void Login(string name, string pwHash, bool remember)
	{
		this.remember = remember;
		desc = new PHPWrapper.LoginDesc(name, pwHash);
		php.AsyncLogin(desc);
	}
}
