/*
 * Tests for the menu screens. Each test builds only the objects a component reads, steps or clicks
 * through Engine, then checks PlayerPrefs, textures, active flags and the printed sound lines.
 * Tests that loop over PlayerPrefs values or cultures call Engine.Reset between passes, so a fresh
 * component reads them, while PlayerPrefs keeps its values across the reset. Achievement keys such
 * as S03 go 0, 1, 2: locked, earned but unclaimed, and claimed.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void StartButtonStartsTheRunOrLoadsTheBonusLevel()
	{
		Race();
		StartGame button = Add<StartGame>("Start");
		button.LevelToLoad = "Bonus";
		Engine.Click(button.gameObject, new Vector3());
		Assert.True(GameManager.GameActive);
		Assert.Contains("Sound: ButtonClip", Output.ToString());

		// Cleared so the second click is seen to leave the race unstarted.
		GameManager.GameActive = false;
		PlayerPrefs.SetInt("BonusStart", 1);
		Engine.Click(button.gameObject, new Vector3());
		// With BonusStart set, the click loads LevelToLoad instead of starting the run.
		Assert.Equal("Bonus", Application.loadedLevelName);
		Assert.False(GameManager.GameActive);
	}

	[Fact]
	public void LoadingScreenRefusesAndWarnsInTheSystemLanguage()
	{
		string[] language = { "en-GB", "fr-FR", "ru-RU" }, warning = { "This version", "Cette version", "Эта версия" };
		for (int i = 0; i < 3; i++)
		{
			// A new LoadMenu for each language, so each pass reads the culture it just set.
			Engine.Reset();
			CultureInfo.CurrentUICulture = new CultureInfo(language[i]);
			LoadMenu load = Add<LoadMenu>("Loading");
			load.Load = true;
			load.Level = "Menu";
			load.Infos = Add<GUIText>("Infos");
			load.GP = Hidden("GP");
			Engine.Step(0.1f);
			Assert.StartsWith(warning[i], load.Infos.text);
			Assert.True(load.GP.activeSelf);
			Assert.False(load.gameObject.activeSelf);
		}
		// Load was true every time, yet no level loaded: the warning takes the place of loading in
		// all three languages.
		Assert.Null(Application.loadedLevelName);
	}

	[Fact]
	public void PromotionsRotateAcrossLaunches()
	{
		// Launches 0 to 5 show nothing, Store, GP, Rate, nothing, FB; from launch 6 all four keys
		// are set and nothing shows.
		string[] shown = { null, "Store", "GP", "Rate", null, "FB" };
		for (int launch = 0; launch < 12; launch++)
		{
			if (launch == 6) foreach (string key in new[] { "Purchase", "GP", "Rated", "Like" }) PlayerPrefs.SetInt(key, 1);
			Engine.Reset();
			Invitations menu = Add<Invitations>("Menu");
			GameObject[] promotions = { menu.Store_Pub = Hidden("Store"), menu.GP_Pub = Hidden("GP"), menu.GP_Rate = Hidden("Rate"), menu.FB_Pub = Hidden("FB") };
			Engine.Step(0.1f);
			// SingleOrDefault throws if two promotions are active, so this also checks that at
			// most one is shown.
			Assert.Equal(launch < 6 ? shown[launch] : null, promotions.SingleOrDefault(p => p.activeSelf)?.name);
		}
		// After twelve launches, two full rounds of six, AdCD is back to 0.
		Assert.Equal(0, PlayerPrefs.GetInt("AdCD"));
	}

	static HelpPanel Help(string topic)
	{
		Engine.Reset();
		HelpPanel panel = Add<HelpPanel>("HelpPanel");
		panel.gameObject.AddComponent<Animation>();
		panel.Panel = panel.gameObject;
		panel.Line1 = Add<GUIText>("Line1");
		panel.Line2 = Add<GUIText>("Line2");
		panel.Portrait = Add<GUITexture>("Portrait");
		panel.PortraitPic = Pics(2);
		Help help = Add<Help>("Help");
		// Both fields of Help point at the panel object that the step should show.
		help.HelpPanel = help.Panel = panel.gameObject;
		help.HelpToShow = topic;
		Engine.Step(0.1f);
		return panel;
	}

	[Fact]
	public void HelpShowsEachTopicByLanguageAndCloses()
	{
		string[] topics = { "Home", "Garage", "Stats", "Skin", "PowerUps1", "PowerUps2", "Settings", "Succes" };
		// The Stats, Skin and both PowerUps pages use the second portrait; the others use the
		// first.
		int[] portrait = { 0, 0, 1, 1, 1, 1, 0, 0 };
		var lines = new System.Collections.Generic.HashSet<string>();
		foreach (string language in new[] { "French", "Russian", "English" })
			for (int i = 0; i < topics.Length; i++)
			{
				PlayerPrefs.SetString("Language", language);
				HelpPanel panel = Help(topics[i]);
				Assert.True(panel.Panel.animation.IsPlaying("HelpPanel_show"));
				Assert.Same(panel.PortraitPic[portrait[i]], panel.Portrait.texture);
				lines.Add(panel.Line1.text);
				lines.Add(panel.Line2.text);
			}
		// 3 languages × 8 topics × 2 lines = 48, so every line is distinct across topics and
		// languages.
		Assert.Equal(48, lines.Count);
		Assert.Contains("Welcome! From here start a race or visit the garage", lines);

		HelpPanel tapped = Help("Home");
		Engine.Click(tapped.gameObject, new Vector3());
		Assert.True(tapped.Panel.animation.IsPlaying("HelpPanel_hide"));
		// The panel goes inactive only after the hide animation, which is over within 0.6 s here.
		Engine.Step(0.6f);
		Assert.False(tapped.Panel.activeSelf);

		HelpPanel closed = Help("Home");
		HelpClose close = Add<HelpClose>("Close", closed.gameObject);
		close.Panel = closed.Panel;
		Engine.Click(close.gameObject, new Vector3());
		Engine.Step(0.6f);
		Assert.False(closed.Panel.activeSelf);
	}

	[Fact]
	public void UpgradeShowsImagesByTurboLevel()
	{
		GetUprage turbo = Add<GetUprage>("Turbo");
		turbo.ShowLVL = Add<GUITexture>("Level");
		turbo.Buy = Add<GUITexture>("Buy");
		turbo.Image = Pics(3);
		turbo.button = Pics(4);
		for (int level = 0; level < 4; level++)
		{
			PlayerPrefs.SetInt("TurboLevel", level);
			Engine.Step(0.1f);
			// Level 0 leaves both textures null; level n shows Image[n - 1] and button[n], e.g.
			// TurboLevel 3 gives Image[2] and button[3].
			Assert.Same(level == 0 ? null : turbo.Image[level - 1], turbo.ShowLVL.texture);
			Assert.Same(level == 0 ? null : turbo.button[level], turbo.Buy.texture);
		}
	}

	[Fact]
	public void SkillChoiceIsSavedAndNeedsTheSkillBought()
	{
		Sounds();
		PlayerPrefs.SetInt("PassiveSkill", 2);
		Texture2D[] state = Pics(2);
		GUITexture[] items = Enumerable.Range(0, 4).Select(i => Add<GUITexture>("Item" + i)).ToArray();
		for (int i = 0; i < 4; i++)
		{
			SkillActivation skill = items[i].gameObject.AddComponent<SkillActivation>();
			skill.Item = items;
			skill.ButtonState = state;
			skill.ItemValue = i;
			// Item i needs the key Skill0(i + 3) bought, e.g. item 1 needs Skill04.
			skill.SkillName = "Skill0" + (i + 3);
			skill.PrefName = "PassiveSkill";
		}
		Engine.Step(0.1f);
		// The saved choice 2 is highlighted on the first step.
		Assert.Equal(new[] { 0, 0, 1, 0 }, items.Select(i => i.texture == state[1] ? 1 : 0));
		Engine.Click(items[1].gameObject, new Vector3());
		// Skill04 is not bought yet, so the click keeps the choice at 2.
		Assert.Equal(2, PlayerPrefs.GetInt("PassiveSkill"));
		PlayerPrefs.SetInt("Skill04", 1);
		Engine.Click(items[1].gameObject, new Vector3());
		// Once Skill04 is set, the same click saves 1 and moves the highlight.
		Assert.Equal(1, PlayerPrefs.GetInt("PassiveSkill"));
		Assert.Equal(new[] { 0, 1, 0, 0 }, items.Select(i => i.texture == state[1] ? 1 : 0));
	}

	[Fact]
	public void SkinIsSavedAndShown()
	{
		ShipSkinChange skins = Add<ShipSkinChange>("Skins");
		skins.Ship = Add<Renderer>("Ship").gameObject;
		skins.SkinTexture = Pics(3);
		// SetMap saves the index to Skin and puts SkinTexture[2] on the ship's material.
		skins.SendMessage("SetMap", 2);
		Engine.Step(0.1f);
		Assert.Equal(2, PlayerPrefs.GetInt("Skin"));
		Assert.Same(skins.SkinTexture[2], skins.Ship.renderer.material.mainTexture);
	}

	[Fact]
	public void AchievementBoardColoursAndAnimatesByState()
	{
		SuccesManager board = Add<Animation>("Board").gameObject.AddComponent<SuccesManager>();
		board.Succes = Add<Renderer>("S01").gameObject;
		board.Succes.AddComponent<Animation>();
		board.SuccesName = "S01";
		board.SuccesColor = new[] { new Color32(10, 10, 10, 255), new Color32(255, 200, 0, 255) };
		for (int state = 0; state < 3; state++)
		{
			PlayerPrefs.SetInt("S01", state);
			Engine.Step(0.1f);
			// The Color32 becomes a Color with each channel divided by 255 before the comparison;
			// state 0 takes the first colour, states 1 and 2 the second.
			Assert.Equal((Color)board.SuccesColor[state == 0 ? 0 : 1], board.Succes.renderer.material.color);
			// Only the earned but unclaimed state plays the animation.
			Assert.Equal(state == 1, board.Succes.animation.isPlaying);
		}
	}

	[Fact]
	public void NewAchievementNoticeShowsWhileOneIsUnclaimed()
	{
		SuccesListener listener = Add<SuccesListener>("Listener");
		listener.TouchIt = Add<Animation>("TouchIt").gameObject;
		listener.NewSucces = new GameObject("NewSucces");
		for (int state = 0; state < 3; state++)
		{
			PlayerPrefs.SetInt("S07", state);
			Engine.Step(0.1f);
			Assert.Equal(state == 1, listener.TouchIt.activeSelf && listener.NewSucces.activeSelf);
		}
	}

	static Reward_ScoreX Achievement(string name, int scoreX, int state)
	{
		PlayerPrefs.SetInt(name, state);
		Reward_ScoreX reward = Tagged(name, "Button").gameObject.AddComponent<Reward_ScoreX>();
		reward.SuccesName = name;
		reward.ScoreX = scoreX;
		// Mess selects the celebration texture (Messages[2] below) and Infos selects the info
		// pictures (Explain[1], RewardPic[1]).
		reward.Mess = 2;
		reward.Infos = 1;
		reward.Cross = Add<GUITexture>("Cross");
		// Clicks at (5, 5) land inside this 10 × 10 cross; clicks at (50, 50) land outside it.
		reward.Cross.pixelInset = new Rect(0, 0, 10, 10);
		reward.SuccesShow = Hidden("SuccesShow");
		SuccesShow show = reward.SuccesShow.AddComponent<SuccesShow>();
		show.ExplainDisplay = Add<GUITexture>("Explain");
		show.RewardDisplay = Add<GUITexture>("Reward");
		show.Explain = Pics(3);
		show.RewardPic = Pics(3);
		return reward;
	}

	[Fact]
	public void ClaimKeepsTheHighestMultiplierAndLockedShowsInfo()
	{
		Sounds();
		Add<Camera>("Camera");
		ScreenMessages messages = Celebration("Messages");
		ParticleSystem aura = Add<ParticleSystem>("FX_Aura"), sparkle = Add<ParticleSystem>("FX_Sparkle");
		Reward_ScoreX three = Achievement("S03", 3, 1), two = Achievement("S04", 2, 1), locked = Achievement("S05", 4, 0);
		Engine.Click(three.gameObject, new Vector3(50, 50, 0));
		Engine.Click(three.gameObject, new Vector3(50, 50, 0));
		Engine.Click(two.gameObject, new Vector3(50, 50, 0));
		// Xscore keeps 3, the highest claimed multiplier, even though S04's 2 was claimed later.
		Assert.Equal(3, PlayerPrefs.GetInt("Xscore"));
		Assert.Equal(2, PlayerPrefs.GetInt("S03"));
		Assert.Equal(2, PlayerPrefs.GetInt("S04"));
		Assert.Same(messages.Messages[2], messages.Display.texture);
		Assert.Equal(8, aura.particleCount);
		Assert.Equal(80, sparkle.particleCount);
		Assert.False(three.SuccesShow.activeSelf);

		// A click inside the cross leaves the locked achievement's info hidden; a click outside it
		// shows the info.
		Engine.Click(locked.gameObject, new Vector3(5, 5, 0));
		Assert.False(locked.SuccesShow.activeSelf);
		Engine.Click(locked.gameObject, new Vector3(50, 50, 0));
		SuccesShow show = locked.SuccesShow.GetComponent<SuccesShow>();
		Assert.Same(show.Explain[1], show.ExplainDisplay.texture);
		Assert.Same(show.RewardPic[1], show.RewardDisplay.texture);
	}
}
