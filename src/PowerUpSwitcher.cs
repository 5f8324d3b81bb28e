using UnityEngine;

[System.Serializable]
public class PowerUpSwitcher : MonoBehaviour
{
	
	public GameObject SpeedUp;
	public GameObject SlowDown;

	private int Rand;
	
	void Start () 
	{
	   	// The int form of Random.Range excludes 1, so Rand is always 0.
	   	Rand = Random.Range (0, 1);
	   	if (Rand == 0)
		{
			SpeedUp.SetActive(true);
			// Only the chosen child is activated; this switcher then removes itself.
			Destroy(gameObject);
		}

	   	if (Rand == 1)
		{
			SpeedUp.SetActive(true);
			Destroy(gameObject);
		}
		
	}

}
