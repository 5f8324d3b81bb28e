/*
 * Rotates which promotion panel appears each time this object starts, using a counter saved under
 * "AdCD" that cycles from 0 to 5.
 */
using UnityEngine;

public class Invitations : MonoBehaviour{
	public GameObject GP_Pub;
	public GameObject FB_Pub;
	public GameObject GP_Rate;
	public GameObject Store_Pub;
	public GameObject MenuHome;
	private int CD;
	void Start() {	
		CD =PlayerPrefs.GetInt("AdCD");
		
		int MyStore = PlayerPrefs.GetInt("Purchase");
		// Counter 1 may show the store panel, 2 the GP panel, 3 the rating panel and 5 the FB
		// panel, each only while its own pref is 0. Counters 0 and 4 show nothing.
		if(CD==1 && MyStore==0 && !SamsungApps_java.SamsungApps && Store_Pub!=null) Store_Pub.SetActive(true);
		
		
		int MyGP = PlayerPrefs.GetInt("GP");
		if(CD==2 && MyGP==0 && !SamsungApps_java.SamsungApps && GP_Pub!=null) GP_Pub.SetActive(true);
		
		int Rated = PlayerPrefs.GetInt("Rated",0);
		if(CD==3 && Rated==0 && !SamsungApps_java.SamsungApps && GP_Rate!=null) GP_Rate.SetActive(true);
		
		int MyLike = PlayerPrefs.GetInt("Like",0);
		if(CD==5 && MyLike==0 && FB_Pub!=null) FB_Pub.SetActive(true);
		
		CD++;
		PlayerPrefs.SetInt("AdCD",CD);
		// Showing at 5 makes the counter 6, which is reset to 0 here so the cycle restarts.
		if(CD>5){
			CD=0;
			PlayerPrefs.SetInt("AdCD",CD);
		}
	}
}
