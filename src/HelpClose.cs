/*
 * On click, plays the hide animation and deactivates the panel half a second later.
 */
using UnityEngine;
using System.Collections;

public class HelpClose : MonoBehaviour {
	public GameObject Panel;
	IEnumerator OnMouseDown () {
		Panel.animation.Play("HelpPanel_hide");
		yield return new WaitForSeconds(0.5f);
		Panel.SetActive(false);
	}
}
