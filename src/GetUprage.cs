/*
 * Each frame, reads the level stored under the PlayerPrefs key in PrefName and swaps the level
 * image and the buy button texture to match it.
 */
using UnityEngine;

public class GetUprage : MonoBehaviour{
	public GUITexture ShowLVL; 
	public Texture2D[] Image;
	public GUITexture Buy;
	public Texture2D[] button;
	public string PrefName = "TurboLevel";
	private int LVL;
	public float LVL1Cost = 2000;
	public int LVL1Tag = 1;
	public float LVL2Cost = 6000;
	public int LVL2Tag = 2;
	public float LVL3Cost = 12000;
	public int EndTag = 3;
	void Update(){
		LVL = PlayerPrefs.GetInt(PrefName);
		// These checks run in order and none of them stops early, so the highest level reached
		// wins. A level of 2 ends with Image[1] and button[LVL2Tag], and a level of 0 leaves both
		// textures unchanged.
		if(LVL>=1){
			ShowLVL.guiTexture.texture = Image[0];
			Buy.guiTexture.texture = button[LVL1Tag];
		}
		if(LVL>=2){
			ShowLVL.guiTexture.texture = Image[1];
			Buy.guiTexture.texture = button[LVL2Tag];
		}
		if(LVL>=3){
			ShowLVL.guiTexture.texture = Image[2];
			Buy.guiTexture.texture = button[EndTag];
		}
	}
}
