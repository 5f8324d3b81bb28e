using UnityEngine;

public class ScaleAnim : MonoBehaviour{
	// Update is called once per frame
	void Update () {
		transform.localScale = new Vector3(Mathf.PingPong(Time.time,100)+3,transform.localScale.y,transform.localScale.z);
	}
}
