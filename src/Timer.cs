/*
 * Counts elapsed game time in FixedUpdate and writes whole minutes and the remaining seconds to
 * two GUIText labels, until StopTimer freezes it.
 */
using UnityEngine;

[System.Serializable]
public class Timer : MonoBehaviour
{
	public GUIText ShowSec;
    public GUIText ShowMin;

	private float sec;
	private int min;
	private bool GameActive = true;
	private float time;

	void Start () 
	{
		 time = 0;
	}
	
	void FixedUpdate() 
	{
		if (GameActive)
		{
			time += Time.deltaTime;
			
	   		sec = Mathf.Floor (time);
			min = (int) Mathf.Floor (time/60);
			
			ShowMin.text = ""+min;
	
			// Past a minute the seconds are not floored: at 75.3, the labels show 1 and 15.3.
			if(time > 60)
				sec = time - (min*60); 
			
			ShowSec.text = ""+sec;
		}
    }

    void StopTimer()
    {
        GameActive = false;
    }
    
}
