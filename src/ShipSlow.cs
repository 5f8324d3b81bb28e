/*
 * A slowing obstacle: while the player stays in the trigger, it sends Damage and SlowDown to the
 * player object, plays a sound and emits red sparks. A frame counter in Update limits how often
 * this happens.
 */
using UnityEngine;

[System.Serializable]
public class ShipSlow : MonoBehaviour
{
	/// <summary>
	/// This field has no initializer, so without an inspector value the Damage message carries 0.
	/// </summary>
	public float Damage;
    private bool Active = true;
	private float i = 0.0f;


	void Update() 
	{
		i += 1;
   		if(i > 20)
        {
        	Active = true;
        	i = 0;
        }
    }

	void OnTriggerStay(Collider col)
	{
       	if (col.gameObject.tag == "Player" && Active)
		{
			col.SendMessage("Damage", Damage);
			col.SendMessage("SlowDown");
			GameObject.Find("_SoundManager").SendMessage("SlowSound");
   			GameObject.Find("Game_Controller/MainCamera/FX_Screen").particleSystem.Emit(1);
   			GameObject.Find("Game_Controller/MainCamera/FX_Electric").particleSystem.startColor = Color.red;
   			GameObject.Find("Game_Controller/MainCamera/FX_Electric").particleSystem.Emit(3);
		    // Once Active is false, the slowdown waits until Update re-arms it, every 20 frames.
		    Active = false;
    	}
    }
}
