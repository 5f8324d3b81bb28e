using UnityEngine;

public class GameManager : MonoBehaviour{
	// The ship moves and the clock counts down while a run is on.
	public static bool GameActive;
	public float StartTime = 60;
	public GameObject Timer;
	public GameObject Score;
	public float Clock;
	public float Points;

	void Start(){
		GameActive = false;
	}
	void StartGame(){
		Clock = StartTime;
		Points = 0;
		GameActive = true;
	}
	void AddPoints(float Value){
		Points += Value;
	}
	void AddTime(float Value){
		Clock += Value;
	}
	void Update(){
		if(GameActive){
			Clock -= Time.deltaTime;
			if(Clock<=0 || ShipController.MaxHealth<=0) EndGame();
		}
	}
	/// <summary>
	/// GetScore and GetHealth go before ScoreScreen, as the score screen needs.
	/// </summary>
	void EndGame(){
		GameActive = false;
		Timer.SendMessage("StopTimer");
		Score.SendMessage("GetScore", Points);
		Score.SendMessage("GetHealth", ShipController.MaxHealth);
		Score.SendMessage("ScoreScreen", GameObject.Find("Game_Controller").transform.position.z);
	}
}
