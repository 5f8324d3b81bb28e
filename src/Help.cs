/*
 * On start, asks HelpPanel to fill in the topic named in HelpToShow, then shows the panel and
 * plays its show animation.
 */
using UnityEngine;

public class Help : MonoBehaviour {
	public GameObject HelpPanel;
	public string HelpToShow;
	public GameObject Panel;
	
	void Start () {
		// Each topic string is also the name of the method it calls. An unmatched value sends
		// nothing, but the panel still opens.
		if(HelpToShow=="Home") HelpPanel.SendMessage("Home");
		if(HelpToShow=="Garage") HelpPanel.SendMessage("Garage");
		if(HelpToShow=="Stats") HelpPanel.SendMessage("Stats");
		if(HelpToShow=="Skin") HelpPanel.SendMessage("Skin");
		if(HelpToShow=="PowerUps1") HelpPanel.SendMessage("PowerUps1");
		if(HelpToShow=="PowerUps2") HelpPanel.SendMessage("PowerUps2");
		if(HelpToShow=="Settings") HelpPanel.SendMessage("Settings");
		if(HelpToShow=="Succes") HelpPanel.SendMessage("Succes");
		
		Panel.SetActive(true);
		Panel.animation.Play("HelpPanel_show");
	}
}
