/*
 * A score pickup: when the player touches it, it draws a random reward and sends it to
 * _GameManager as AddPoints. It also plays a sound, spawns FX at height 1, then hides and destroys
 * itself after two seconds. It removes itself at Start if points are disabled, or when it leaves a
 * PickUpKiller.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class Point : MonoBehaviour
{
    private GameObject MyCollider;
    public float Points = 5;
   	public Transform FX;

    void Start () 
    {
    	if(!EndMission.EnablePoints)
        Destroy(gameObject);
    }

     IEnumerator OnTriggerEnter(Collider col)
    {
       	MyCollider = col.gameObject;
      	if (MyCollider.gameObject.tag == "Player")
        {
        	// Range(1, 5) returns 1 to 4 and each value is mapped below, so the inspector value of
        	// Points is always overwritten; for example, 3 gives 10 points.
        	int rand = Random.Range (1, 5);

			if(rand == 1) Points = 2;
			if(rand == 2) Points = 5;	        	
			if(rand == 3) Points = 10;
			if(rand == 4) Points = 50;

        	GameObject.Find("_GameManager").SendMessage("AddPoints", Points);
        	GameObject.Find("_SoundManager").SendMessage("PointSound");
        	Vector3 Pos = gameObject.transform.position;
            Pos.y = 1;
            Instantiate(FX, Pos, transform.rotation);
            gameObject.renderer.enabled = false;
            yield return new WaitForSeconds(2);
            Destroy(gameObject);
        }
    }

    void OnTriggerExit(Collider col) 
    {
        if(col.gameObject.tag == "PickUpKiller")
        {
           Destroy (gameObject);
        }
    }
}
