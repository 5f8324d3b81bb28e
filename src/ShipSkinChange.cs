using UnityEngine;

public class ShipSkinChange : MonoBehaviour{
	public Texture2D[] SkinTexture;
	public GameObject Ship;
	private int x;
	void Update(){
		// Reads the saved skin every frame so a change from SetMap shows without another call.
		x = PlayerPrefs.GetInt("Skin");
		Ship.renderer.material.mainTexture= SkinTexture[x];
	}
	/// <summary>
	/// Message receiver that persists the chosen skin index at once.
	/// </summary>
	void SetMap(int Map){ 
		Debug.Log("Change Color");
		x = Map;
		PlayerPrefs.SetInt("Skin",x);
		PlayerPrefs.Save();
	}
}
