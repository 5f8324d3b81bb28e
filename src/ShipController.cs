using UnityEngine;

public class ShipController : MonoBehaviour{
	// The ship's shield, full at 100.
	public static float MaxHealth = 100;
	public float Speed = 50;
	private int AntigravLVL;

	void Start(){
		MaxHealth = 100;
	}
	void Update(){
		if(GameManager.GameActive){
			Vector3 Pos = transform.position;
			Pos.z += Speed*Time.deltaTime;
			transform.position = Pos;
		}
	}
	void Damage(float Amount){
		MaxHealth -= Amount;
		if(MaxHealth<0) MaxHealth = 0;
	}
	void Repare(float Amount){
		MaxHealth += Amount;
		if(MaxHealth>100) MaxHealth = 100;
	}
	void Boost(float Factor){
		Speed *= Factor;
	}
	// Each garage level of "TurboLevel" adds 0.1 to the boost, from 1.1 at level 0.
	void BoostPickUp(){
		Boost(1.1f+PlayerPrefs.GetInt("TurboLevel")*0.1f);
	}
	void SpeedWay(float Amount){
		Speed += Amount;
	}
	// A slowdown takes a fifth of the speed, and each Antigrav level 0.05 less.
	void SlowDown(){
		Speed *= 0.8f+AntigravLVL*0.05f;
	}
	void Antigrav(int Level){
		AntigravLVL = Level;
	}
}
