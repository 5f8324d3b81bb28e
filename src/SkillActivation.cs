/*
 * Acts as a radio-button group over four items for picking a skill, with the choice saved under
 * PrefName.
 */
using UnityEngine;

public class SkillActivation : MonoBehaviour{
	public Texture2D[] ButtonState;
	public GUITexture[] Item;
	private int ItemNumber = 4;
	public int ItemValue;
	public string SkillName;
	public string PrefName;
	private int LoadValue;
	private int SkillLVL;
	void Start(){
		for(int i=0; i<ItemNumber; i++) Item[i].guiTexture.texture = ButtonState[0];
		LoadValue = PlayerPrefs.GetInt(PrefName);
		// ItemValue must equal this item's index in Item, or the saved choice will highlight a
		// different button on the next start.
		Item[LoadValue].texture = ButtonState[1];
	}
	void OnMouseDown(){
		GameObject.Find("_SoundManager").SendMessage("ButtonSound");
		SkillLVL = PlayerPrefs.GetInt(SkillName);
		// While the skill's level in prefs is 0, a click only plays the sound and changes nothing.
		if(SkillLVL != 0){
			for(int i=0; i<ItemNumber; i++) Item[i].guiTexture.texture = ButtonState[0];
			guiTexture.texture = ButtonState[1];
			PlayerPrefs.SetInt(PrefName,ItemValue);
		}
	}
}
