using UnityEngine;

public class ScaleAnim : MonoBehaviour{
	// Update is called once per frame
	void Update () {
		// Width stays near 3 because deltaTime is far below 100, so PingPong returns it almost
		// unchanged.
		transform.localScale = new Vector3(Mathf.PingPong(Time.deltaTime,100)+3,transform.localScale.y,transform.localScale.z);
	}
}
