/*
 * Each frame, picks the shield image from ShipController.MaxHealth in steps of 25, so a value of
 * 100 gives index 4.
 */
using UnityEngine;

public class ShieldIndicator : MonoBehaviour{
	public Texture2D[] ShieldLevel;
	public GUITexture dl;
	public float level;

	void Update(){
		level = ShipController.MaxHealth;
		int SLevel = (int)Mathf.Round(level/25);
		dl.texture = ShieldLevel[SLevel];
	}
}
