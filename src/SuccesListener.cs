using UnityEngine;


[System.Serializable]
public class SuccesListener : MonoBehaviour
{
	public GameObject TouchIt;
	public GameObject NewSucces;

	
	void Update () 

	{
		// PlayerPrefs is polled every frame for S01 to S18.
		int v1 = PlayerPrefs.GetInt("S01");
		int v2 = PlayerPrefs.GetInt("S02");
		int v3 = PlayerPrefs.GetInt("S03");
		int v4 = PlayerPrefs.GetInt("S04");

		int v5 = PlayerPrefs.GetInt("S05");
		int v6 = PlayerPrefs.GetInt("S06");
		int v7 = PlayerPrefs.GetInt("S07");
		int v8 = PlayerPrefs.GetInt("S08");

		int v9 = PlayerPrefs.GetInt("S09");
		int v10 = PlayerPrefs.GetInt("S10");
		int v11 = PlayerPrefs.GetInt("S11");
		int v12 = PlayerPrefs.GetInt("S12");

		int v13 = PlayerPrefs.GetInt("S13");
		int v14 = PlayerPrefs.GetInt("S14");
		int v15 = PlayerPrefs.GetInt("S15");
		int v16 = PlayerPrefs.GetInt("S16");

		int v17 = PlayerPrefs.GetInt("S17");
		int v18 = PlayerPrefs.GetInt("S18");

		// State 1 means unlocked but not yet claimed. If any achievement is in that state, the
		// touch prompt and the new-achievement marker stay shown.
		if (v1 == 1 || v2 == 1 || v3 == 1 || v4 == 1 || v5 == 1 || v6 == 1 || v7 == 1 || v8 == 1 || v9 == 1 || v10 == 1 || v11 == 1 || v12 == 1 || v13 == 1 || v14 == 1 || v15 == 1 || v16 == 1 || v17 == 1 || v18 == 1)
		{
            TouchIt.SetActive(true);
            NewSucces.SetActive(true);
            // Play is called every frame while the condition holds.
            TouchIt.animation.Play();
		}
	
		else
		{
      		TouchIt.SetActive(false);
            NewSucces.SetActive(false);
		}
    }
}
