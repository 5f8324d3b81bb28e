using UnityEngine;

public class SuccesShow : MonoBehaviour{
	public Texture2D[] Explain;
	public GUITexture ExplainDisplay;
	public Texture2D[] RewardPic;
	public GUITexture RewardDisplay;

	void SuccesExplain(int Infos){
		ExplainDisplay.texture = Explain[Infos];
	}
	void Reward(int Infos){
		RewardDisplay.texture = RewardPic[Infos];
	}
}
