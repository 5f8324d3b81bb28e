/*
 * A boost pickup: when the player enters its trigger it plays a sound, sends Game_Controller a
 * Boost of 1.25 and spawns FX at height 1. It then hides itself and is destroyed two seconds
 * later.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class Boost : MonoBehaviour
{
    private GameObject MyCollider;
   	public Transform FX;

    void Start () 
    {
    	// EnableBoost is a static flag read once at Start; when it is false the pickup removes
    	// itself before it can be touched.
    	if(!EndMission.EnableBoost)
        Destroy(gameObject);
    }

     IEnumerator OnTriggerEnter(Collider col)
    {
       	MyCollider = col.gameObject;
      	if (MyCollider.gameObject.tag == "Player")
        {
            GameObject.Find("_SoundManager").SendMessage("TurboSound");
        	GameObject.Find("Game_Controller").SendMessage("Boost", 1.25f);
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
