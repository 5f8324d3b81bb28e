/*
 * A mission track node: on each player exit, it jumps ahead by Offset along z and sends Spawn with
 * indices 0, 1, 2 and 3 in that fixed order, one per exit.
 */
using UnityEngine;

[System.Serializable]
public class TrackNodeShifter_Missions : MonoBehaviour
{
    public GameObject Node;
    public float Offset = 200;
    private Vector3 Pos;
    private Vector3 Target;
	private int Rand;
	private int Lot;

	void OnTriggerExit (Collider col) 
	{
		Pos = transform.position;
	    Target.z = Pos.z + Offset;

	    if (Lot == 0 && col.gameObject.tag == "Player")
	    {
			gameObject.transform.position = Target;
			gameObject.SendMessage("Spawn", 0);
	    }

	    if(Lot == 1 && col.gameObject.tag == "Player")
	    {
			gameObject.transform.position = Target;
			gameObject.SendMessage("Spawn", 1);
	    }

	   if (Lot == 2 && col.gameObject.tag == "Player")
	    {
			gameObject.transform.position = Target;
			gameObject.SendMessage("Spawn", 2);
	    }

	    if (Lot == 3 && col.gameObject.tag == "Player")
	    {
			gameObject.transform.position = Target;
			gameObject.SendMessage("Spawn", 3);
	    }

		// Lot rises after the checks, so the first exit uses 0; from the fifth exit on, Lot is 4
		// or more, no branch matches, and the node stays put.
		if (col.gameObject.tag == "Player") Lot ++;
	}
}
