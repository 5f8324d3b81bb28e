/*
 * A checkpoint: when the player leaves it, it sends AddTime to _GameManager, plays a sound and
 * jumps ahead along z by Offset. Offset grows as the checkpoint passes each Cap distance.
 */
using UnityEngine;

[System.Serializable]
public class TimeTrigger : MonoBehaviour
{
	public float Cap1 = 500;
	public float Cap2 = 1000;
	public float Cap3 = 3000;
	public float Cap4 = 5000;
	public float Cap5 = 7500;
    public GameObject Node;
    private float Offset = 200;
    private float AddTime = 5;

    private Vector3 Pos;
    private Vector3 Target;

	void OnTriggerExit (Collider col) 
	{
		Pos = transform.position;
	    // Target is computed before the caps update Offset, so a new Offset applies to the
	    // following jump; Target's x and y are never set and stay 0.
	    Target.z = Pos.z + Offset;
	        
		if(Pos.z > Cap1)
		{
		Offset = 250;
		AddTime = 5;
		}

		if(Pos.z > Cap2)
		{
		Offset = 300;
		AddTime = 5;
		}

		if(Pos.z > Cap3)
		{
		Offset = 350;
		AddTime = 5;
		}

		if(Pos.z > Cap4)
		{
		Offset = 400;
		AddTime = 5;
		}

		if(Pos.z > Cap5)
		{
		Offset = 550;
		AddTime = 5;
		}

		if (col.gameObject.tag == "Player")
		{
			GameObject.Find("_GameManager").SendMessage("AddTime", AddTime);
			GameObject.Find("_SoundManager").SendMessage("CheckPointSound");
			transform.position = Target;
		}
	}
}
