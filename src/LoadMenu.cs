/*
 * Starts loading Level asynchronously when Load is set and Application.genuine is true. Otherwise
 * it activates GP, shows a message in French, Russian or English chosen by system language, and
 * deactivates this object.
 */
using UnityEngine;

public class LoadMenu : MonoBehaviour {
	public bool Load;
	public string Level;
	public GUIText Infos;
	public GameObject GP;
	private string Language;
	private string Message;
	private bool Genuine;
	void Start () {
		Language =    Application.systemLanguage.ToString();
		Genuine =    Application.genuine;
		Debug.Log(Language);
		// Any system language other than French or Russian gets the English message.
		if(Language=="French") Message="Cette version est piratée,\n veuillez vous procurez une version originale sur \n Google Play!"; 
		else if(Language=="Russian") Message="Эта версия является нарушением, \n  Вы получаете оригинальную \n  Google Play!";
		else Message="This version is cracked, \n please obtain an original version \n Google Play!";
		
		if(Load && Genuine) Application.LoadLevelAsync(Level);
		else{
			GP.SetActive(true);
			Infos.text = Message;
			gameObject.SetActive(false);
		}
	}
}
