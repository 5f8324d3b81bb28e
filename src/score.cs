/*
 * Runs the end-of-race score screen. ScoreScreen reveals distance, points and health one at a
 * time, then ScoreCompute turns them into three scores and a total. ShowScore reveals those, adds
 * the total to saved cash, sets achievement flags and shows a grade and a new-best badge. It ends
 * by offering the buttons and either the online panel or the connection screen. GetScore and
 * GetHealth must deliver their values before ScoreScreen reads them, and TimeOffset sets the pause
 * between reveals.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]

public class score : MonoBehaviour {
	public int Xscore=1;
	public GUIText ShowDistance;
	public GUIText ShowPoints;
	public GUIText ShowDamage;
	public GUIText ShowDistanceScore;
	public GUIText ShowPointScore;
	public GUIText ShowDamageScore;
	public GUIText ShowTotal;
	public GameObject ScorePanel;
	public GUITexture Note;
	public Texture2D[] TextureNote;
	private float Score;
	private float Health;
	public float Distance;
	private float DistanceScore;
	private float PointScore;
	private float DamageScore;
	private float Total;
	private float HighScore;
	public float TimeOffset;
	public GameObject Buttons;
	public GameObject LogScreen;
	public GameObject ShowNet;
	public AudioClip ScoreSound;
	public AudioClip TotalSound;
	public AudioClip EndSound;
	private string Lang;
	void Start () {
		string sysLanguage = Application.systemLanguage.ToString();
		// Only French gets its own grade images; every other language uses the English set.
		if(sysLanguage=="French") Lang="Fr";
		else Lang="Eng";
		
		// The field's value of 1 is used only when "Xscore" has never been saved.
		Xscore = PlayerPrefs.GetInt("Xscore",Xscore);
		
	}
	void GetScore(float ScoreValue){
		Score=ScoreValue;
	}
	void GetHealth(float HealthValue){
		Health=HealthValue;
	}
	
	/// <summary>
	/// Dist is kept in Distance for ScoreCompute and for the best-distance check at the end.
	/// </summary>
	IEnumerator ScoreScreen(float Dist){

		ShowDistance.enabled=true;
		ShowDistance.text=""+Dist;
		Distance=Dist;
		float BestDist = PlayerPrefs.GetFloat("Best");
		ShowDistance.animation.Play();
		audio.PlayOneShot(ScoreSound);
		yield return new WaitForSeconds(TimeOffset);
		ShowPoints.enabled=true;
		ShowPoints.text=""+Score;
		ShowPoints.animation.Play();
		audio.PlayOneShot(ScoreSound);
		yield return new WaitForSeconds(TimeOffset);
		ShowDamage.enabled=true;
		ShowDamage.text=""+Health;
		ShowDamage.animation.Play();
		audio.PlayOneShot(ScoreSound);
		yield return new WaitForSeconds(TimeOffset);
		ScoreCompute();
	}
	void ScoreCompute () {
		
		// For example, Distance 4530, Score 120, Xscore 2 and Health 40 give 453 + 240 + 80 = 773.
		DistanceScore = Mathf.Round(Distance/10);
		PointScore = Score*Xscore;
		DamageScore = Health*2;
		Total = DistanceScore+PointScore+DamageScore;
		StartCoroutine(ShowScore());
	}
	IEnumerator ShowScore(){
		ShowDistanceScore.enabled=true;
		ShowDistanceScore.text=""+DistanceScore;
		ShowDistanceScore.animation.Play();
		audio.PlayOneShot(ScoreSound);
		ShowDistanceScore.material.color = Color.cyan;
		yield return new WaitForSeconds(TimeOffset);
		ShowPointScore.enabled=true;
		ShowPointScore.text=""+PointScore;
		ShowPointScore.animation.Play();
		audio.PlayOneShot(ScoreSound);
		ShowPointScore.material.color = Color.cyan;
		yield return new WaitForSeconds(TimeOffset);
		ShowDamageScore.enabled=true;
		ShowDamageScore.text=""+DamageScore;
		ShowDamageScore.animation.Play();
		audio.PlayOneShot(ScoreSound);
		ShowDamageScore.material.color = Color.cyan;
		yield return new WaitForSeconds(TimeOffset);
		ShowTotal.enabled=true;
		ShowTotal.text=""+Total;
		ShowTotal.animation.Play();
		audio.PlayOneShot(TotalSound);
		ShowTotal.material.color= Color.yellow;
		
		// Best is read here before it can be overwritten below, so the new-best check compares
		// against the previous record.
		float Best = PlayerPrefs.GetFloat("Best");
		int CashCount = PlayerPrefs.GetInt("Cash");
		// The total is truncated when added to cash, so a total of 773.5 adds 773.
		CashCount=(int)(CashCount+Total);
		PlayerPrefs.SetInt("Cash",CashCount);
		
		int S12 = PlayerPrefs.GetInt ("S12");
		// Each achievement flag is set only once. A run that passes several thresholds sets every
		// unset one and replays the same celebration for each.
		if(Total>500 && S12==0){
			PlayerPrefs.SetInt ("S12",1);
			GameObject.Find("Celebration/NewSucces").animation.Play();
		}
		int S13 = PlayerPrefs.GetInt ("S13");
		if(Total>1500 && S13==0){
			PlayerPrefs.SetInt ("S13",1);
			GameObject.Find("Celebration/NewSucces").animation.Play();
		}
		int S14 = PlayerPrefs.GetInt ("S14");
		if(Total>2500 && S14==0){
			PlayerPrefs.SetInt ("S14",1);
			GameObject.Find("Celebration/NewSucces").animation.Play();
		}
		int S15 = PlayerPrefs.GetInt ("S15");
		if(Total>4000 && S15==0){
			PlayerPrefs.SetInt ("S15",1);
			GameObject.Find("Celebration/NewSucces").animation.Play();
		}
		
		
		PlayerPrefs.SetInt("RXT578",(int)Distance);
		PlayerPrefs.Save();
		// Lifetime distance builds up across runs and drives the S05 to S08 thresholds at 10000,
		// 20000, 50000 and 100000.
		float TotalDistance = PlayerPrefs.GetFloat("TotalDistance");
		TotalDistance+=Distance;
		PlayerPrefs.SetFloat("TotalDistance",TotalDistance);
		PlayerPrefs.Save();
		
		int S05 = PlayerPrefs.GetInt ("S05");
		if(TotalDistance>10000 && S05==0){
			PlayerPrefs.SetInt ("S05",1);
			GameObject.Find("Celebration/NewSucces").animation.Play();
		}
		int S06 = PlayerPrefs.GetInt ("S06");
		if(TotalDistance>20000 && S06==0){
			PlayerPrefs.SetInt ("S06",1);
			GameObject.Find("Celebration/NewSucces").animation.Play();
		}
		int S07 = PlayerPrefs.GetInt ("S07");
		if(TotalDistance>50000 && S07==0){
			PlayerPrefs.SetInt ("S07",1);
			GameObject.Find("Celebration/NewSucces").animation.Play();
		}
		int S08 = PlayerPrefs.GetInt ("S08");
		if(TotalDistance>100000 && S08==0){
			PlayerPrefs.SetInt ("S08",1);
			GameObject.Find("Celebration/NewSucces").animation.Play();
		}
		yield return new WaitForSeconds(1);
		audio.PlayOneShot(EndSound);
		int ScoreCap1 = 500;
		int ScoreCap2 = 1500;
		int ScoreCap3 = 3000;
		Note.enabled=true;
		// Grade image chosen by Total; French uses indexes 4 to 8.
		if(Total<ScoreCap1) if(Lang=="Fr")Note.guiTexture.texture = TextureNote[4]; else Note.guiTexture.texture = TextureNote[0];
		// The bands are half-open, so 773 falls in the second band and exactly 1500 falls in the
		// third.
		if(Total>=ScoreCap1 && Total<ScoreCap2) if(Lang=="Fr")Note.guiTexture.texture = TextureNote[5]; else Note.guiTexture.texture = TextureNote[1];
		// From 1500 up to 3000, both languages use index 8.
		if(Total>=ScoreCap2 && Total<ScoreCap3) if(Lang=="Fr")Note.guiTexture.texture = TextureNote[8]; else Note.guiTexture.texture = TextureNote[8];
		if(Total>=ScoreCap3) if(Lang=="Fr")Note.guiTexture.texture = TextureNote[6]; else Note.guiTexture.texture = TextureNote[2];
		
		Note.animation.Play();
		yield return new WaitForSeconds(1);
		// A new best swaps the grade for the record image, replays the animation and stores the
		// new distance.
		if(Distance>Best){
			if(Lang=="Fr") Note.guiTexture.texture = TextureNote[7]; else Note.guiTexture.texture = TextureNote[3];
			Note.animation.Rewind();
			Note.animation.Play();
			PlayerPrefs.SetFloat("Best",Distance);
		}
		PlayerPrefs.SetFloat("DeathPoint",Distance);
		Buttons.SetActive(true);
		Buttons.animation.Play();
		
		PlayerPrefs.SetInt("Restartable",1);
		PlayerPrefs.SetInt("Revive",0);
		int GP = PlayerPrefs.GetInt("GP");
		string CanConnect = Application.internetReachability.ToString();
		// With GP at 1, a reachable network shows ScorePanel, and no network shows ShowNet with
		// LogScreen. With any other GP value, neither appears.
		if(GP==1 && CanConnect != "NotReachable"){
			ScorePanel.SetActive(true);
			ScorePanel.animation.Play();
		}
		if(GP==1 && CanConnect == "NotReachable"){
			ShowNet.SetActive(true);
			ShowNet.animation.Play();
			LogScreen.SetActive(true);
		}
	}
}
