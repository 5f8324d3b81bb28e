/*
 * Sets achievement S16 to 1 and plays the NewSucces animation when the player leaves this trigger,
 * if S16 was 0 when the object woke.
 */
using UnityEngine;

[System.Serializable]
public class SuccesSpeedWay : MonoBehaviour
{
	private float S16;
	private Vector3 Pos;
	
    void Awake ()
    {
	    S16 = PlayerPrefs.GetInt("S16");
		Pos = transform.position;
	}

	void OnTriggerExit (Collider col) 
	{
		if (col.gameObject.tag == "Player" && S16 == 0)
		{
			PlayerPrefs.SetInt("S16", 1);
			GameObject.Find("Celebration/NewSucces").animation.Play();
		}
	}
}
