/*
 * When the player enters this trigger, Game_Controller gets a BoostPickUp message and the sound
 * manager plays the boost sound.
 */
using UnityEngine;

[System.Serializable]
public class PowerUp : MonoBehaviour
{
    private GameObject MyCollider;

    void OnTriggerEnter(Collider col)
    {
    	MyCollider = col.gameObject;
      	if (MyCollider.gameObject.tag == "Player")
        {
        	GameObject.Find("Game_Controller").SendMessage("BoostPickUp");
        	GameObject.Find("_SoundManager").SendMessage("BoostSound");
      	}
    }
}       
