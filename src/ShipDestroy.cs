/*
 * A damaging obstacle: while the player stays in contact, it plays a hit sound, sends Damage to
 * Game_Controller, flashes the screen effect and spawns HitPrefab at the first contact point. It
 * then goes inactive until Update re-arms it.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(AudioSource))]
public class ShipDestroy : MonoBehaviour
{

    private GameObject MyCollider;

	public float Damage = 5.0f;
	public Transform HitPrefab;

    private bool Active = true;
	private float i = 0.0f;


	void Update() 
	{
		// The counter runs whether or not a hit happened, so after a hit at i = 50, damage is
		// possible again eleven frames later.
		i += 1;
   		if(i > 60)
        {
        	Active = true;
        	i = 0;
        }
    }

	void OnCollisionStay(Collision collision)
	{
		MyCollider = collision.gameObject;
       	if (MyCollider.gameObject.tag == "Player" && Active)
		{
			GameObject.Find("_SoundManager").SendMessage("HitSound");
			ContactPoint contact = collision.contacts[0];
        	Vector3 pos = contact.point;
			Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
       		GameObject.Find("Game_Controller").SendMessage("Damage", Damage);
       		GameObject.Find("Game_Controller/MainCamera/FX_Screen").particleSystem.Emit(1);
            Instantiate(HitPrefab, pos, rot);
		    // After a hit, further contact deals no damage until Update re-arms Active, every 60 frames.
		    Active = false;
    	}
    }
}
