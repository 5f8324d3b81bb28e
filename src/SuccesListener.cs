/*
 * Each frame it reads the eighteen achievement states S01 to S18 from PlayerPrefs. While any of
 * them is 1, it shows the TouchIt and NewSucces indicators and plays TouchIt's animation;
 * otherwise it hides both.
 */
using UnityEngine;


[System.Serializable]
public class SuccesListener : MonoBehaviour
{
	public GameObject TouchIt;
	public GameObject NewSucces;

	
	void Update () 

	{
		int S01 = PlayerPrefs.GetInt("S01");
		int S02 = PlayerPrefs.GetInt("S02");
		int S03 = PlayerPrefs.GetInt("S03");
		int S04 = PlayerPrefs.GetInt("S04");

		int S05 = PlayerPrefs.GetInt("S05");
		int S06 = PlayerPrefs.GetInt("S06");
		int S07 = PlayerPrefs.GetInt("S07");
		int S08 = PlayerPrefs.GetInt("S08");

		int S09 = PlayerPrefs.GetInt("S09");
		int S10 = PlayerPrefs.GetInt("S10");
		int S11 = PlayerPrefs.GetInt("S11");
		int S12 = PlayerPrefs.GetInt("S12");

		int S13 = PlayerPrefs.GetInt("S13");
		int S14 = PlayerPrefs.GetInt("S14");
		int S15 = PlayerPrefs.GetInt("S15");
		int S16 = PlayerPrefs.GetInt("S16");

		int S17 = PlayerPrefs.GetInt("S17");
		int S18 = PlayerPrefs.GetInt("S18");

		// State 1 is what SuccesMeteor and SuccesSpeedWay write when an achievement is earned, and
		// what Reward_ScoreX turns into 2, so the indicators stay up until no stored state is 1;
		// missing keys read as 0.
		if (S01 == 1 || S02 == 1 || S03 == 1 || S04 == 1 || S05 == 1 || S06 == 1 || S07 == 1 || S08 == 1 || S09 == 1 || S10 == 1 || S11 == 1 || S12 == 1 || S13 == 1 || S14 == 1 || S15 == 1 || S16 == 1 || S17 == 1 || S18 == 1)
		{
            TouchIt.SetActive(true);
            NewSucces.SetActive(true);
            TouchIt.animation.Play();
		}
	
		else
		{
      		TouchIt.SetActive(false);
            NewSucces.SetActive(false);
		}
    }
}
