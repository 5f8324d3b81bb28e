/*
 * When the player touches it, it plays the slow sound, sends SlowDown to the player object, and
 * emits five red particles from the camera's FX_Electric effect.
 */
using UnityEngine;

[System.Serializable]
public class PowerDown : MonoBehaviour
{
    private GameObject MyCollider;
    
    void OnTriggerEnter(Collider col)
    {
     	MyCollider = col.gameObject;
       	if (MyCollider.gameObject.tag == "Player")
        {
			GameObject.Find("_SoundManager").SendMessage("SlowSound");
			MyCollider.SendMessage("SlowDown");
   			GameObject.Find("Game_Controller/MainCamera/FX_Electric").particleSystem.startColor = Color.red;
   			GameObject.Find("Game_Controller/MainCamera/FX_Electric").particleSystem.Emit(5);
    	}
    }
}
