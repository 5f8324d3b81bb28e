// The host's part, which Unity plays in the real game: builds the objects of the game's scenes from
// src/'s classes, runs frames, delivers clicks, triggers and collisions, and saves PlayerPrefs on quit.
// Textures, clips and prefabs are blank placeholders.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

static class Program
{
	static T Add<T>(string name, GameObject parent = null) where T : Component
	{
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		return g.GetComponent<T>() ?? g.AddComponent<T>();
	}

	static GameObject Hidden(string name, GameObject parent = null)
	{
		GameObject g = Add<Animation>(name, parent).gameObject;
		g.SetActive(false);
		return g;
	}

	static Texture2D[] Pics(string name, int count)
	{
		return Enumerable.Range(0, count).Select(i => new Texture2D { name = name + i }).ToArray();
	}

	static GUITexture Picture(string name, GameObject parent = null)
	{
		return Add<Animation>(name, parent).gameObject.AddComponent<GUITexture>();
	}

	static GUIText Text(string name, GameObject parent = null)
	{
		return Add<Animation>(name, parent).gameObject.AddComponent<GUIText>();
	}

	// Gives each AudioClip field a clip named after it, played through the object's AudioSource.
	static void Clips(Component c)
	{
		c.gameObject.AddComponent<AudioSource>();
		foreach (FieldInfo f in c.GetType().GetFields().Where(f => f.FieldType == typeof(AudioClip)))
			f.SetValue(c, new AudioClip { name = f.Name });
	}

	// A piece of a track segment, z ahead of the segment's start, with its collider.
	static T Piece<T>(GameObject segment, float z, bool trigger = true) where T : Component
	{
		T piece = Add<T>(typeof(T).Name, segment);
		piece.transform.position = new Vector3(0, 0, z);
		piece.gameObject.AddComponent<Collider>().isTrigger = trigger;
		piece.gameObject.AddComponent<Renderer>();
		return piece;
	}

	static void Main()
	{
		string[] saved = File.Exists("PlayerPrefs.txt") ? File.ReadAllLines("PlayerPrefs.txt") : new string[0];

		// The loading screen.
		LoadMenu loading = Add<LoadMenu>("LoadMenu");
		loading.Load = true;
		loading.Level = "Menu";
		loading.Infos = Text("Warning");
		loading.GP = Hidden("GooglePlay");

		// The menu: promotions, help, start, garage, achievements.
		Invitations menu = Add<Invitations>("MenuHome");
		menu.MenuHome = menu.gameObject;
		GameObject[] promotions = { menu.GP_Pub = Hidden("GP_Pub"), menu.FB_Pub = Hidden("FB_Pub"), menu.GP_Rate = Hidden("GP_Rate"), menu.Store_Pub = Hidden("Store_Pub") };
		HelpPanel help = Add<HelpPanel>("HelpPanel");
		help.Panel = help.gameObject;
		help.gameObject.AddComponent<Animation>();
		help.Line1 = Text("Line1", help.gameObject);
		help.Line2 = Text("Line2", help.gameObject);
		help.Portrait = Picture("Portrait", help.gameObject);
		help.PortraitPic = Pics("Portrait", 2);
		help.Close = Picture("HelpClose", help.gameObject);
		help.Close.gameObject.AddComponent<HelpClose>().Panel = help.gameObject;
		Help helpButton = Add<Help>("Help");
		helpButton.HelpPanel = helpButton.Panel = help.gameObject;
		helpButton.HelpToShow = "Home";
		StartGame start = Add<StartGame>("StartGame");
		start.LevelToLoad = "Bonus";
		GetUprage turbo = Add<GetUprage>("TurboUpgrade");
		turbo.ShowLVL = Picture("TurboLevel");
		turbo.Buy = Picture("TurboBuy");
		turbo.Image = Pics("TurboLevel", 3);
		turbo.button = Pics("TurboBuy", 4);
		GUITexture[] items = Enumerable.Range(0, 4).Select(i => Picture("PassiveSkill" + i)).ToArray();
		for (int i = 0; i < 4; i++)
		{
			SkillActivation skill = items[i].gameObject.AddComponent<SkillActivation>();
			skill.Item = items;
			skill.ButtonState = Pics("SkillButton", 2);
			skill.ItemValue = i;
			skill.SkillName = "Skill0" + (i + 3);
			skill.PrefName = "PassiveSkill";
		}
		SuccesShow info = Add<SuccesShow>("SuccesShow");
		info.ExplainDisplay = Picture("Explain", info.gameObject);
		info.RewardDisplay = Picture("Reward", info.gameObject);
		info.Explain = Pics("Explain", 18);
		info.RewardPic = Pics("Reward", 18);
		info.gameObject.SetActive(false);
		GUITexture cross = Picture("Cross", info.gameObject);
		cross.pixelInset = new Rect(0, 0, 32, 32);
		List<Reward_ScoreX> achievements = new List<Reward_ScoreX>();
		for (int i = 1; i <= 18; i++)
		{
			Reward_ScoreX reward = Add<Reward_ScoreX>("S" + i.ToString("00"));
			reward.gameObject.tag = "Button";
			reward.transform.position = new Vector3(0, 0, -100);
			reward.gameObject.AddComponent<Collider>();
			reward.gameObject.AddComponent<Renderer>();
			reward.gameObject.AddComponent<Animation>();
			reward.SuccesName = reward.gameObject.name;
			reward.ScoreX = 2 + i / 7;
			reward.Mess = 2;
			reward.Infos = i - 1;
			reward.SuccesShow = info.gameObject;
			reward.Cross = cross;
			SuccesManager entry = reward.gameObject.AddComponent<SuccesManager>();
			entry.Succes = reward.gameObject;
			entry.SuccesName = reward.SuccesName;
			entry.SuccesMap = new Texture2D { name = reward.SuccesName };
			entry.SuccesColor = new[] { new Color32(60, 60, 60, 255), new Color32(255, 255, 255, 255) };
			achievements.Add(reward);
		}
		SuccesListener listener = Add<SuccesListener>("SuccesListener");
		listener.TouchIt = Hidden("TouchIt");
		listener.NewSucces = Hidden("NewSucces");

		// The race: the ship, the managers, celebrations, HUD, track and score screen.
		ShipController ship = Add<ShipController>("Game_Controller");
		ship.gameObject.tag = "Player";
		Collider shipCollider = ship.gameObject.AddComponent<Collider>();
		ship.gameObject.AddComponent<Renderer>();
		GameObject shipCamera = Add<Camera>("MainCamera", ship.gameObject).gameObject;
		Add<ParticleSystem>("FX_Electric", shipCamera);
		Add<ParticleSystem>("FX_Screen", shipCamera);
		ShipSkinChange skins = Add<ShipSkinChange>("ShipSkinChange");
		skins.Ship = ship.gameObject;
		skins.SkinTexture = Pics("Skin", 3);
		GameManager manager = Add<GameManager>("_GameManager");
		manager.StartTime = 20;
		Clips(Add<SoundManager>("_SoundManager"));
		GameObject celebration = new GameObject("Celebration");
		List<ScreenMessages> screens = new List<ScreenMessages>();
		foreach (string name in new[] { "BIGMessages", "Messages" })
		{
			ScreenMessages screen = Picture(name, celebration).gameObject.AddComponent<ScreenMessages>();
			screen.Display = screen.guiTexture;
			screen.Messages = Pics(name, 8);
			screens.Add(screen);
		}
		Add<Animation>("NewSucces", celebration);
		Add<ParticleSystem>("FX_Aura");
		Add<ParticleSystem>("FX_Sparkle");
		GameObject hud = new GameObject("HUD");
		Timer timer = Add<Timer>("Timer", hud);
		timer.ShowMin = Text("Minutes", hud);
		timer.ShowSec = Text("Seconds", hud);
		ShieldIndicator shield = Add<ShieldIndicator>("ShieldIndicator", hud);
		shield.dl = Picture("Shield", hud);
		shield.ShieldLevel = Pics("Shield", 5);
		PassiveSkillHud passive = Add<PassiveSkillHud>("PassiveSkillHud", hud);
		passive.Skill = Picture("PassiveSkill", hud);
		passive.SkillIcon = Pics("PassiveSkill", 4);
		Add<ScaleAnim>("ScaleAnim", hud);

		Transform pickupFX = Hidden("FX_PickUp").transform;
		Transform hitFX = Hidden("FX_Hit").transform;
		GameObject[] segments = Enumerable.Range(0, 6).Select(i => Hidden("Segment" + i)).ToArray();
		Piece<Point>(segments[0], 20).FX = pickupFX;
		Piece<Point>(segments[0], 60).FX = pickupFX;
		Piece<Boost>(segments[0], 100).FX = pickupFX;
		PowerUpSwitcher switcher = Piece<PowerUpSwitcher>(segments[1], 20);
		switcher.SpeedUp = Piece<PowerUp>(segments[1], 40).gameObject;
		switcher.SpeedUp.SetActive(false);
		switcher.SlowDown = Piece<PowerDown>(segments[1], 40).gameObject;
		switcher.SlowDown.SetActive(false);
		Piece<Point>(segments[1], 100).FX = pickupFX;
		Piece<SpeedWayBooster>(segments[2], 30).gameObject.AddComponent<SuccesSpeedWay>();
		Piece<SpeedWayBooster>(segments[2], 100);
		Piece<ShipDestroy>(segments[3], 40, false).HitPrefab = hitFX;
		Piece<SuccesMeteor>(segments[3], 150);
		Piece<ShipElectrify>(segments[4], 30).Damage = 10;
		Piece<ShipSlow>(segments[4], 80).Damage = 5;
		Piece<PowerDown>(segments[4], 130);
		Piece<Point>(segments[5], 40).FX = pickupFX;
		Piece<ShipDestroy>(segments[5], 100, false).HitPrefab = hitFX;
		TrackNodeShifter node = Piece<TrackNodeShifter>(null, 100);
		Clips(node);
		node.gameObject.AddComponent<TrackSpawner>().Segment = segments.Select(s => s.transform).ToArray();
		Piece<TimeTrigger>(null, 400);

		score board = Add<score>("ScoreScreen");
		Clips(board);
		foreach (FieldInfo f in typeof(score).GetFields())
		{
			if (f.FieldType == typeof(GUIText)) f.SetValue(board, Text(f.Name, board.gameObject));
			if (f.FieldType == typeof(GameObject)) f.SetValue(board, Hidden(f.Name, board.gameObject));
		}
		board.Note = Picture("Note", board.gameObject);
		board.TextureNote = Pics("Note", 9);
		board.TimeOffset = 0.5f;
		manager.Timer = timer.gameObject;
		manager.Score = board.gameObject;

		// The first frame: the loading screen's check, the promotion of this launch, the home help.
		Engine.Step(0.02f);
		Console.WriteLine("Loading screen: " + loading.Infos.text.Replace("\n", ""));
		Console.WriteLine("Promotion: " + (promotions.FirstOrDefault(p => p.activeSelf)?.name ?? "none"));
		Console.WriteLine("Help: " + help.Line1.text + " / " + help.Line2.text);
		Engine.Click(help.Close.gameObject, new Vector3(10, 10, 0));
		Engine.Step(0.6f);

		// The race, with the physics that Unity would deliver to what the ship passes.
		Engine.Click(start.gameObject, new Vector3(10, 10, 0));
		HashSet<Collider> inside = new HashSet<Collider>();
		Dictionary<ScreenMessages, Texture2D> shown = new Dictionary<ScreenMessages, Texture2D>();
		string status = "";
		float last = ship.transform.position.z;
		while (!board.Buttons.activeSelf)
		{
			float z = ship.transform.position.z;
			foreach (Collider c in UnityEngine.Object.FindObjectsOfType<Collider>().Where(c => c.gameObject != ship.gameObject))
			{
				float from = c.transform.position.z;
				if (!inside.Contains(c) && z >= from && last < from + 10 && inside.Add(c) && c.isTrigger)
					c.gameObject.SendMessage("OnTriggerEnter", shipCollider, SendMessageOptions.DontRequireReceiver);
				if (inside.Contains(c) && c.isTrigger)
					c.gameObject.SendMessage("OnTriggerStay", shipCollider, SendMessageOptions.DontRequireReceiver);
				if (inside.Contains(c) && !c.isTrigger)
					c.gameObject.SendMessage("OnCollisionStay", new Collision { gameObject = ship.gameObject, contacts = new[] { new ContactPoint { point = new Vector3(0, 0, from), normal = new Vector3(0, 0, -1) } } }, SendMessageOptions.DontRequireReceiver);
				if (inside.Contains(c) && z >= from + 10 && inside.Remove(c) && c.isTrigger)
					c.gameObject.SendMessage("OnTriggerExit", shipCollider, SendMessageOptions.DontRequireReceiver);
			}
			last = z;
			Engine.Step(0.05f);
			foreach (ScreenMessages screen in screens)
				if (screen.Display.texture != null && shown.GetValueOrDefault(screen) != screen.Display.texture)
					Console.WriteLine("Message: " + (shown[screen] = screen.Display.texture).name);
			string now = "Points " + manager.Points + ", shield " + ShipController.MaxHealth;
			if (now != status) Console.WriteLine(status = now);
		}

		Console.WriteLine("Distance " + board.ShowDistance.text + " -> " + board.ShowDistanceScore.text);
		Console.WriteLine("Points " + board.ShowPoints.text + " -> " + board.ShowPointScore.text);
		Console.WriteLine("Shield " + board.ShowDamage.text + " -> " + board.ShowDamageScore.text);
		Console.WriteLine("Total " + board.ShowTotal.text + ", grade " + board.Note.texture.name);

		// Back on the achievements board: an unlocked achievement is claimed.
		Reward_ScoreX unlocked = achievements.FirstOrDefault(a => PlayerPrefs.GetInt(a.SuccesName) == 1);
		if (unlocked != null)
		{
			Engine.Click(unlocked.gameObject, new Vector3(200, 200, 0));
			Console.WriteLine("Claimed " + unlocked.SuccesName + ", score x" + PlayerPrefs.GetInt("Xscore"));
		}
		Engine.Step(0.05f);

		// Quit: Unity saves PlayerPrefs.
		PlayerPrefs.Save();
		foreach (string line in File.ReadAllLines("PlayerPrefs.txt").Except(saved))
			Console.WriteLine("Saved " + line.Replace("\t", " "));
	}
}
