using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(AudioSource))]
public class ShipDestroy : MonoBehaviour
{

    private GameObject MyCollider;

	public float Damage = 5.0f;
	public Transform HitPrefab;

    private bool Active = true;


	void Update() 
	{
		// i is a local that is reset to 0 on every frame, so it only ever reaches 1 and this
		// branch never re-enables Active.
		float i = 0.0f;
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
       		// The literal 5 is sent here, not the Damage field.
       		GameObject.Find("Game_Controller").SendMessage("Damage", 5);
       		GameObject.Find("Game_Controller/MainCamera/FX_Screen").particleSystem.Emit(1);
            Instantiate(HitPrefab, pos, rot);
		    // After the first hit, further contact deals no damage while Active stays false.
		    Active = false;
    	}
    }
}
