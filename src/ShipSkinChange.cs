/*
 * SetMap saves the chosen skin index and flushes prefs. Update reads it back every frame and
 * applies that texture to the ship.
 */
using UnityEngine;

public class ShipSkinChange : MonoBehaviour{
	public Texture2D[] SkinTexture;
	public GameObject Ship;
	private int Skin;
	void Update(){
		Skin = PlayerPrefs.GetInt("Skin");
		Ship.renderer.material.mainTexture= SkinTexture[Skin];
	}
	void SetMap(int Map){ 
		Debug.Log("Change Color");
		Skin = Map;
		PlayerPrefs.SetInt("Skin",Skin);
		PlayerPrefs.Save();
	}
}
