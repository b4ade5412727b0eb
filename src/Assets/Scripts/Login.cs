/*
 * Collects login credentials and passes them to LoginController. When Settings returns a saved
 * name, the form shows a placeholder password and sends the saved password value as is. Editing
 * the password clears that choice, so the typed text is hashed with SHA-256 instead. The panel
 * slides left whenever the state leaves Login.
 */
using UnityEngine;
using UnityEngine.UI;

public class Login : MonoBehaviour
{
	[Header("Login")]
	public InputField txt_loginUsername;
	public InputField txt_loginPw;
	public Toggle ToogleRememberMe;
	private LoginController LoginCon;
	private Model model;
	private RectTransform rectT;

	private string savedPw;
	private bool useSavedPw;
	private void Start()
	{
		model = FindObjectOfType<Model>();
		rectT = GetComponent<RectTransform>();
		LoginCon = GetComponent<LoginController>();
		string savedName;
		Settings.GetUserLogin(out savedName, out savedPw);
		if(savedName != string.Empty)
		{
			txt_loginUsername.text = savedName;
			// The placeholder is only for display and is never sent while useSavedPw is true.
			txt_loginPw.text = "*******";
			useSavedPw = true;
		}
		rectT.anchoredPosition = Vector2.zero;
	}

	private void Update()
	{
		if(model.CurState != Model.State.Login)
		{
			// Outside Login, x decreases each frame by deltaTime times the panel's offset from the
			// world origin plus half its width.
			rectT.localPosition = ClassExtensions.NewX(rectT.localPosition, rectT.localPosition.x - Time.deltaTime * (-rectT.InverseTransformPoint(Vector3.zero).x + rectT.sizeDelta.x / 2));
		} else
		{
			// In Login, x shrinks toward zero each frame: 100 at a 0.02 s frame becomes 98.
			rectT.localPosition = ClassExtensions.NewX(rectT.localPosition, rectT.localPosition.x * (1 - Time.deltaTime));	
		}
	}

	public void TryLogin()
	{
		if(useSavedPw)
		{
			// Remember-me is passed as false because these credentials already came from storage.
			LoginCon.Login(txt_loginUsername.text, savedPw, false);	
		} else
		{
			LoginCon.Login(txt_loginUsername.text, Hash.getHashSha256(txt_loginPw.text), ToogleRememberMe.isOn);	
		}
		// Both fields are cleared after every attempt, whatever its result.
		txt_loginUsername.text = string.Empty;
		txt_loginPw.text = string.Empty;
	}

	public void OnPwChanged()
	{
		useSavedPw = false;
	}
}
