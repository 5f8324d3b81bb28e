/*
 * Each frame it styles one achievement icon from its PlayerPrefs state. State 0 gets SuccesMap
 * with the first color; state 1 gets the second color and a playing animation; state 2 gets the
 * second color with the animation rewound and stopped.
 */
using UnityEngine;


[System.Serializable]
public class SuccesManager : MonoBehaviour
{
	public GameObject Succes;
	public Color32[] SuccesColor;
	public Texture2D SuccesMap;
	public string SuccesName;
	public int Mess;
	private int SuccesState;

	private int Validate;
	
	void Update () 

	{
    	Validate = PlayerPrefs.GetInt(SuccesName);
    	
    	if(Validate == 0)
		{
            Succes.renderer.material.mainTexture = SuccesMap;
            // SuccesColor needs at least two entries, since states 1 and 2 read index 1.
            Succes.renderer.material.color = SuccesColor[0];
		}

		if(Validate == 1 && !animation.isPlaying)
        {
            Succes.renderer.material.mainTexture = SuccesMap;
        	Succes.renderer.material.color = SuccesColor[1];
        	Succes.animation.Play();
        }

		if(Validate == 2)
		{
            Succes.renderer.material.mainTexture = SuccesMap;
            Succes.renderer.material.color = SuccesColor[1];
            Succes.animation.Rewind();
            Succes.animation.Stop();
		}
    }
}
