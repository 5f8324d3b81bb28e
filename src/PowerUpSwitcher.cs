using UnityEngine;

[System.Serializable]
public class PowerUpSwitcher : MonoBehaviour
{
	
	public GameObject SpeedUp;
	public GameObject SlowDown;

	private int Rand;
	
	void Start () 
	{
	   	// The int form of Random.Range excludes the maximum, so Rand is 0 or 1.
	   	Rand = Random.Range (0, 2);
	   	if (Rand == 0)
		{
			SpeedUp.SetActive(true);
			// Only the chosen child is activated; this switcher then removes itself.
			Destroy(gameObject);
		}

	   	if (Rand == 1)
		{
			SlowDown.SetActive(true);
			Destroy(gameObject);
		}
		
	}

}
