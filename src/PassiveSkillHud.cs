/*
 * Applies the equipped passive skill during play. The index saved under "PassiveSkill" picks the
 * icon and the level key. Skill 1 sends Antigrav once, and skills 2 and 3 repeat their effect
 * every CD seconds.
 */
using UnityEngine;

public class PassiveSkillHud : MonoBehaviour{
	public GUITexture Skill;
	public Texture2D[] SkillIcon;
	private int PassiveSkill;
	public int SkillNumber;
	private float CoolDown;
	private bool Switch;
	private int SkillLVL;
	private bool Reparable;
	void Start(){
		
		PassiveSkill = PlayerPrefs.GetInt("PassiveSkill");
		Skill.guiTexture.texture = SkillIcon[PassiveSkill];
		// The level key is offset by 3, so skill index 1 reads "Skill04" and index 2 reads
		// "Skill05".
		string lvl = "Skill0"+(PassiveSkill+3);
		SkillLVL = PlayerPrefs.GetInt(lvl);
		
		if(SkillLVL==3) CoolDown = 2;
		if(SkillLVL==2) CoolDown = 3;
		if(SkillLVL==1) CoolDown = 4;
		
		
		if(PassiveSkill==1) GameObject.Find("Game_Controller").SendMessage("Antigrav",SkillLVL); 
		
		
		// Higher levels repeat sooner: level 3 gives 20 - 6 = 14 seconds, and level 0 gives 20.
		CD = 20-(SkillLVL*2);
	}
	private float timer;
	private float CD;
	void Update(){
		timer+=Time.deltaTime;
		if(PassiveSkill==2 && timer>CD){
			GameObject.Find("Game_Controller").SendMessage("Repare",5);
			Skill.animation.Play();
			timer=0;
		}
		
		if(PassiveSkill==3 && timer>CD){
			GameObject.Find("_GameManager").SendMessage("AddTime",2);
			Skill.animation.Play();
			timer=0;
		}
	}
}
