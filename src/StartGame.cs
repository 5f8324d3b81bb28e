/*
 * On click, it plays a button sound, then loads LevelToLoad directly when the BonusStart
 * preference is 1, and otherwise asks _GameManager to start the game.
 */
using UnityEngine;

[System.Serializable]
public class StartGame : MonoBehaviour
{
	public string LevelToLoad;


	void OnMouseDown () 
	{
		GameObject.Find("_SoundManager").SendMessage("ButtonSound");
		int BonusStart = PlayerPrefs.GetInt("BonusStart");    
    	if(BonusStart == 1)
    	{
			Application.LoadLevel(LevelToLoad);
			
		}
    	else
		GameObject.Find("_GameManager").SendMessage("StartGame");
    }
}
