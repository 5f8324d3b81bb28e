/*
 * The first time the player leaves this trigger while achievement S18 is 0, S18 is set to 1 and
 * the NewSucces animation plays.
 */
using UnityEngine;

[System.Serializable]
public class SuccesMeteor : MonoBehaviour
{
	private float S18;

	void OnTriggerExit (Collider col) 
	{
		if (col.gameObject.tag == "Player")
		{
	    	S18 = PlayerPrefs.GetInt("S18");
		    if(S18 == 0)
			{
			    PlayerPrefs.SetInt("S18", 1);
			    GameObject.Find("Celebration/NewSucces").animation.Play();
			}
		}
	}
}
