/*
 * Shows Messages[MessNum] on Display, disabling and rewinding first so the animation replays from
 * its start.
 */
using UnityEngine;

public class ScreenMessages : MonoBehaviour {
	public Texture2D[] Messages;
	public GUITexture Display;
	void ShowMessage(int MessNum){
		Display.enabled=false;
		 Display.animation.Rewind();
		 Display.enabled=true;
		 Display.texture = Messages[MessNum];
		 Display.animation.Play();
		
	}
}
