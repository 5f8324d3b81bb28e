/*
 * Fills a two-line help dialog and a portrait for one topic, in French, Russian or English
 * depending on the saved "Language" preference. Each topic method is reached by name through
 * SendMessage, and each one writes both text lines and the portrait. Clicking the panel plays the
 * hide animation and deactivates it once the wait ends.
 */
using UnityEngine;
using System.Collections;

public class HelpPanel : MonoBehaviour {
	public GUIText Line1;
	public GUIText Line2;
	public GUITexture Portrait;
	public GUITexture Close;
	public GameObject Panel;
	public Texture2D[] PortraitPic;
	private string Localize;
	
	/// <summary>
	/// The language is read only here. A topic message that arrives before Start finds Localize
	/// still null and gets the English text, as does any value other than "French" or "Russian".
	/// </summary>
	void Start () {
		Localize = PlayerPrefs.GetString("Language");
	}
	void OnMouseDown () {
		StartCoroutine(ClosePanel());
	}
	/// <summary>
	/// The half-second wait lets the hide animation play out before the object is deactivated.
	/// </summary>
	IEnumerator ClosePanel(){
		Panel.animation.Play("HelpPanel_hide");
		yield return new WaitForSeconds(0.5f);
		Panel.SetActive(false);
	}
	/// <summary>
	/// Every topic method follows the same pattern: it picks the text pair by an exact,
	/// case-sensitive match on Localize, then sets the portrait. PortraitPic therefore needs at
	/// least two entries.
	/// </summary>
	void Home(){
		if(Localize=="French"){
		Line1.text="Bienvenue! D'ici tu lances une course ou vas au garage";
		Line2.text="Tu y trouves aussi tes succès et les options";
		}
		else if(Localize=="Russian"){
		Line1.text="Добро пожаловать! Отсюда ты начинаешь гонку или идёшь в гараж";
		Line2.text="Здесь же твои достижения и настройки";
		}
		else{
		Line1.text="Welcome! From here start a race or visit the garage";
		Line2.text="Your achievements and the settings are here too";
		}
		Portrait.texture = PortraitPic[0];
	}
	void Garage(){
		if(Localize=="French"){
		Line1.text="Je te présente Zeek mon mécano";
		Line2.text="Il fait des merveilles avec trois fois rien!";
		}
		else if (Localize=="Russian"){
		
			Line1.text="Я представляю мой механик Zeek";
			Line2.text="Это делает чудеса на шнурке!";
		}
		
		else{
		Line1.text="I present my mechanic Zeek";
		Line2.text="It does wonders with a shoestring!";
		}
		// Portrait 0 is used for the Home, Garage, Succes and Settings topics, portrait 1 for
		// Stats, Skin and both power-up topics.
		Portrait.texture = PortraitPic[0];
	}
	/// <summary>
	/// The French, Russian and English branches each set both lines. A missing branch would leave
	/// the previous topic's text on screen.
	/// </summary>
	void Stats(){
		if(Localize=="French"){
		Line1.text="Je peux bricoler ton vaisseau si tu veux!";
		Line2.text="Avec un peu de cash je peux en faire vrai bolide!";
		}
		else if(Localize=="Russian"){
		
		Line1.text="Я могу возиться с вашего корабля, если вы хотите!";
		Line2.text="Я могу сделать реальные огненный шар!";
		}
		
		else{
		Line1.text="I can improve your ship if you like";
		Line2.text="With some cash I can make it awesome!";
		}
		Portrait.texture = PortraitPic[1];
	}
	void Skin(){
		if(Localize=="French"){
		Line1.text="La peinture de base te plait pas, on va arranger ca!";
		Line2.text="Certaines peintures se débloquent suivant tes exploits ";
		}
		else if(Localize=="Russian"){
		
		Line1.text="База краска не нравится, мы это исправим!";
		Line2.text="Некоторые картины будут разблокированы после ваших подвигов";
		}
		
		else{
		Line1.text="You don't like the basic paint!";
		Line2.text="No mattet I'll fix it!";
		}
		Portrait.texture = PortraitPic[1];
	}
	/// <summary>
	/// PowerUps1 and PowerUps2 are separate topics with separate text, so each power-up page has
	/// its own help.
	/// </summary>
	void PowerUps1(){
		if(Localize=="French"){
		Line1.text="Achète et équipe toi d'une de mes super fonctions!";
		Line2.text="En les améliorant le temps de recharge diminue";
		}
		else if(Localize=="Russian"){
			Line1.text="Купить и команды вы одна из моих больших функций";
			Line2.text="Благодаря повышению время восстановления уменьшается";	
		}
		
		else{
			Line1.text="Buy and team you one of my great features!";
			Line2.text="Improve them and reduce their cooldown";
		}
		Portrait.texture = PortraitPic[1];
	}
	void PowerUps2(){
		if(Localize=="French"){
		Line1.text="Les fonctions passives sont automatiques";
		Line2.text="Elles te donnent un bonus régulier";
		}
		else if(Localize=="Russian"){
		Line1.text="Пассивные функции автоматического";
		Line2.text="Они дают вам регулярные бонусы";
		}
		else{
		Line1.text="Passive functions are automatic!";
		Line2.text="They give you a regular bonus";
		}
		Portrait.texture = PortraitPic[1];
	}
	/// <summary>
	/// The spelling Succes matches the string Help sends. Renaming either side makes SendMessage
	/// find no receiver.
	/// </summary>
	void Succes(){
		if(Localize=="French"){
		Line1.text="Les succès se valident suivant tes exploits";
		Line2.text="Touche les pour récupérer ta récompense!"; 
		}
		else if (Localize=="Russian"){
		Line1.text="Успех после проверки ваших подвигах";
		Line2.text="Ключ, чтобы получить свою награду!"; 
		
		}
		else {
		Line1.text="Successes to validate following your exploits!";
		Line2.text="Touch them to get your reward!";
		}
		Portrait.texture = PortraitPic[0];
	}
	/// <summary>
	/// Like every topic, this is reached only by its method name, so the name must stay in step
	/// with the string in Help.
	/// </summary>
	void Settings(){
		if(Localize=="French"){
		Line1.text="Tu peux modifier la qualité des graphismes";
		Line2.text="Ou modifier les commandes";
		}
		else if(Localize=="Russian"){
		Line1.text="Вы можете изменить качество графики";
		Line2.text="Или изменение заказов";
		}
		
		else{
		Line1.text="You can Change graphic settings";
		Line2.text="Or choose your control style!";
		}
		Portrait.texture = PortraitPic[0];
	}
}
