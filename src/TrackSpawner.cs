using UnityEngine;

public class TrackSpawner : MonoBehaviour{
	// Segment prefabs by Spawn type, 0 to 5.
	public Transform[] Segment;

	void Spawn(int Type){
		Instantiate(Segment[Type], transform.position, transform.rotation);
	}
}
