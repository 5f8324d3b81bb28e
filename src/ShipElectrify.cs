/*
 * An electric obstacle: on the first frame the player stays in its trigger, it deals Damage, plays
 * a sound, and emits cyan sparks and a screen flash. Nothing here sets Active back to true, so
 * each instance hits only once; it is destroyed when it leaves a PickUpKiller.
 */
using UnityEngine;

[System.Serializable]
public class ShipElectrify : MonoBehaviour
{
	public float Damage = 5.0f;
    private bool Active = true;

	void OnTriggerStay(Collider col)
	{
		if (col.gameObject.tag == "Player" && Active)
		{
			GameObject.Find("_SoundManager").SendMessage("ElectricSound");
			GameObject.Find("Game_Controller").SendMessage("Damage", Damage);
   			GameObject.Find("Game_Controller/MainCamera/FX_Electric").particleSystem.startColor = Color.cyan;
   			GameObject.Find("Game_Controller/MainCamera/FX_Electric").particleSystem.Emit(10);
   			GameObject.Find("Game_Controller/MainCamera/FX_Screen").particleSystem.Emit(1);
			Active = false;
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
