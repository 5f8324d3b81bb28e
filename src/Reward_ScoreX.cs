/*
 * Handles a click on an achievement button, whose state is stored in PlayerPrefs under SuccesName.
 * A state of 1 is claimed: it raises the stored Xscore, celebrates and becomes 2. A state of 0
 * instead opens an explanation panel with Infos, unless the mouse is over Cross.
 */
using UnityEngine;

[System.Serializable]
public class Reward_ScoreX : MonoBehaviour
{
	
	public string SuccesName;
   	public int ScoreX;
   	public int Mess;
	public int Infos;
    public GameObject SuccesShow;
	public GUITexture Cross;
	private int SuccesState;
	private int Cash;

	void OnMouseDown () 
    {
    	if(Input.GetMouseButtonDown(0))
		{
		    Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		    RaycastHit hit = new RaycastHit();
		    SuccesState = PlayerPrefs.GetInt(SuccesName);
		    if(Physics.Raycast(ray, out hit, 100) && hit.collider.gameObject.tag == "Button" && SuccesState != 2 && SuccesState == 1 )
		    {
		    	GameObject.Find("_SoundManager").SendMessage("SuccesSound");

		    	// Xscore only ever rises: with Xscore 3 and ScoreX 2, it stays 3.
		    	int Xscore = PlayerPrefs.GetInt("Xscore");
		        if(Xscore < ScoreX)
				PlayerPrefs.SetInt("Xscore", ScoreX);

				GameObject.Find("Celebration/Messages").SendMessage("ShowMessage", Mess);
				GameObject.Find("FX_Aura").particleSystem.Emit(4);
			    GameObject.Find("FX_Sparkle").particleSystem.Emit(40);

			    PlayerPrefs.SetInt(SuccesName, 2);
				// Re-reading gives 2, so the panel check below cannot also fire on this same
				// click.
				SuccesState = PlayerPrefs.GetInt(SuccesName);
		    }
		    if(hit.collider.gameObject.tag == "Button" && SuccesState == 0 && !Cross.HitTest(Input.mousePosition))
		    {
		    	SuccesShow.SetActive(true);
		    	SuccesShow.SendMessage("SuccesExplain", Infos);
		    	SuccesShow.SendMessage("Reward", Infos);
		    	GameObject.Find("_SoundManager").SendMessage("ButtonSound");
		    }
		}
    }
}
