/*
 * A speed-way pad whose strength depends on how far down the track it sits. Its z position is
 * compared with three thresholds loaded from PlayerPrefs, and the matching tier sends a SpeedWay
 * value and a point award.
 */
using UnityEngine;

[System.Serializable]
public class SpeedWayBooster : MonoBehaviour
{
	private float Cap1;
	private float Cap2;
    private float Cap3;

	void Start () 
	{
		Cap1 = PlayerPrefs.GetFloat("Cap1");
		Cap2 = PlayerPrefs.GetFloat("Cap2");
		Cap3 = PlayerPrefs.GetFloat("Cap3");
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player")
		{
			GameObject.Find("_SoundManager").SendMessage("BoostSound");
            Vector3 pos = transform.position;

			// With Cap1 ≤ Cap2 ≤ Cap3, exactly one branch runs; for caps of 1000, 2000 and 3000, a
			// pad at z 1500 gives SpeedWay 10 and 10 points.
			if(pos.z < Cap1)
			{
			GameObject.Find("Game_Controller").SendMessage("SpeedWay", 8f);
			GameObject.Find("_GameManager").SendMessage("AddPoints", 5);
			}

			if(pos.z >= Cap1 && (pos.z < Cap2))
			{
			GameObject.Find("Game_Controller").SendMessage("SpeedWay", 10f);
			GameObject.Find("_GameManager").SendMessage("AddPoints", 10);
			}

			if(pos.z >= Cap2 && (pos.z < Cap3))
			{
			GameObject.Find("Game_Controller").SendMessage("SpeedWay", 12f);
			GameObject.Find("_GameManager").SendMessage("AddPoints", 50);
			}

			if(pos.z >= Cap3)
			{
			GameObject.Find("Game_Controller").SendMessage("SpeedWay", 14f);
			GameObject.Find("_GameManager").SendMessage("AddPoints", 50);
			}
		}
	}
}
