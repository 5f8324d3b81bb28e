/*
 * A track node that leaps ahead by Offset along z each time the player leaves it, and sends Spawn
 * with a randomly chosen index to its own object. The odds for each index depend on which band the
 * node sits in, relative to Cap1 and Cap2, both read from PlayerPrefs. Indices 1, 2 and 3 also set
 * MessageToShow, which the player's next entry turns into a big on-screen message and sound. So
 * each jump's announcement plays when the player reaches the node again.
 */
using UnityEngine;

[System.Serializable]
public class TrackNodeShifter : MonoBehaviour
{
    public GameObject Node;
    public float Offset = 200;
    private Vector3 Pos;
    private Vector3 Target;
	private int Rand;
	private int MessageToShow;
	private string Lang;
	public AudioClip MegaBonusSound;
	public AudioClip SpeedWaySound;
	public AudioClip MeteoritesSound;

	private float Cap1;
	private float Cap2;

	void Start () 
	{
		// Only a French system language selects the Fr message variant; every other language uses
		// Eng.
		string sysLanguage = Application.systemLanguage.ToString ();
		if (sysLanguage == "French") Lang = "Fr";
		else Lang = "Eng";	

		Cap1 = PlayerPrefs.GetFloat("Cap1");
		Cap2 = PlayerPrefs.GetFloat("Cap2");
	}

	void OnTriggerExit (Collider col) 
	{
		// Range(0, 100) yields 0 to 99, so each width below is a percentage; an exit by a
		// non-player still draws Rand and computes Target, but moves nothing.
		Rand = Random.Range(0,100);
		Pos = transform.position;
	    Target.z = Pos.z + Offset;

		// Near band: index 0 at 45%, 5 at 15%, 4 at 20%, 1 at 10% and 2 at 10%.
		if(Pos.z < Cap1)
		{
			 if (col.gameObject.tag == "Player" && Rand < 45)
	    	 {
				gameObject.transform.position = Target;
				gameObject.SendMessage("Spawn", 0);
	    	 }

			 if (col.gameObject.tag == "Player" && Rand >= 45 && (Rand < 60))
	    	 {
				gameObject.transform.position = Target;
				gameObject.SendMessage("Spawn", 5);
	    	 }

			 if (col.gameObject.tag == "Player" && Rand >= 60 && (Rand < 80))
	    	 {
				gameObject.transform.position = Target;
				gameObject.SendMessage("Spawn", 4);
	    	 }

			 if (col.gameObject.tag == "Player" && Rand >= 80 && (Rand < 90))
	    	 {
				MessageToShow = 1;
				gameObject.transform.position = Target;
				gameObject.SendMessage("Spawn", 1);
	    	 }

			 if (col.gameObject.tag == "Player" && Rand >= 90)
	    	 {
				MessageToShow = 2;
				gameObject.transform.position = Target;
				gameObject.SendMessage("Spawn", 2);
	    	 }
		}
		
		// Middle band: 0 at 35%, 4 at 15%, 5 at 10%, 1 at 10%, 2 at 20% and 3 at 10%; for example,
		// Rand 65 moves the node, spawns 1 and queues message 1.
		if(Pos.z >= Cap1 && Pos.z < Cap2)
		{
			 if (col.gameObject.tag == "Player" && Rand < 35)
	    	 {
				gameObject.transform.position = Target;
				gameObject.SendMessage("Spawn", 0);
	    	 }

			 if (col.gameObject.tag == "Player" && Rand >= 35 && (Rand < 50))
	    	 {
				gameObject.transform.position = Target;
				gameObject.SendMessage("Spawn", 4);
	    	 }

			 if (col.gameObject.tag == "Player" && Rand >= 50 && (Rand < 60))
	    	 {
				gameObject.transform.position = Target;
				gameObject.SendMessage("Spawn", 5);
	    	 }

			 if (col.gameObject.tag == "Player" && Rand >= 60 && (Rand < 70))
	    	 {
				MessageToShow = 1;
				gameObject.transform.position = Target;
				gameObject.SendMessage("Spawn", 1);
	    	 }

			 if (col.gameObject.tag == "Player" && Rand >= 70 && (Rand < 90))
	    	 {
				MessageToShow = 2;
				gameObject.transform.position = Target;
				gameObject.SendMessage("Spawn", 2);
	    	 }

			 if (col.gameObject.tag == "Player" && Rand >= 90)
	    	 {
				MessageToShow = 3;
				gameObject.transform.position = Target;
				gameObject.SendMessage("Spawn", 3);
	    	 }
		}

		// Far band: 0 at 25%, 4 at 10%, 1 at 5%, 5 at 20%, 2 at 20% and 3 at 20%.
		if(Pos.z >= Cap2)
		{
			if (col.gameObject.tag == "Player" && Rand < 25)
	    	 {
				gameObject.transform.position = Target;
				gameObject.SendMessage("Spawn", 0);
	    	 }

			 if (col.gameObject.tag == "Player" && Rand >= 25 && (Rand < 35))
	    	 {
				gameObject.transform.position = Target;
				gameObject.SendMessage("Spawn", 4);
	    	 }

			 if (col.gameObject.tag == "Player" && Rand >= 35 && (Rand < 40))
	    	 {
				MessageToShow = 1;
				gameObject.transform.position = Target;
				gameObject.SendMessage("Spawn", 1);
	    	 }

			 if (col.gameObject.tag == "Player" && Rand >= 40 && (Rand < 60))
	    	 {
				gameObject.transform.position = Target;
				gameObject.SendMessage("Spawn", 5);
	    	 }

			 if (col.gameObject.tag == "Player" && Rand >= 60 && (Rand < 80))
	    	 {
				MessageToShow = 2;
				gameObject.transform.position = Target;
				gameObject.SendMessage("Spawn", 2);
	    	 }

			 if (col.gameObject.tag == "Player" && Rand >= 80)
	    	 {
				MessageToShow = 3;
				gameObject.transform.position = Target;
				gameObject.SendMessage("Spawn", 3);
	    	 }
		}
	}

	/// <summary>
	/// Each queued message fires once, on the player's next entry, and then MessageToShow returns
	/// to 0; PlayOneShot needs an AudioSource on this object.
	/// </summary>
	void OnTriggerEnter (Collider col) 
    {
     	if (col.gameObject.tag == "Player" && MessageToShow == 1)
		 {
			if (Lang == "Fr") GameObject.Find("Celebration/BIGMessages").guiTexture.SendMessage("ShowMessage", 7);
			else GameObject.Find("Celebration/BIGMessages").guiTexture.SendMessage("ShowMessage", 5);
			audio.PlayOneShot(MegaBonusSound);
			MessageToShow = 0;
		 }

	     if (col.gameObject.tag == "Player" && MessageToShow == 2)
	     {
			GameObject.Find("Celebration/BIGMessages").guiTexture.SendMessage("ShowMessage", 0);
			audio.PlayOneShot(SpeedWaySound);
			MessageToShow = 0;
		 }

		 if (col.gameObject.tag == "Player" && MessageToShow == 3)
		 {
			GameObject.Find("Celebration/BIGMessages").guiTexture.SendMessage("ShowMessage", 1);
			audio.PlayOneShot(MeteoritesSound);
			MessageToShow = 0;
		 }
	}
}
