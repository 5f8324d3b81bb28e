/*
 * Tests for the race. Race builds the ship rig; each test then sends trigger and collision
 * messages with the ship's collider, as physics would, and checks the ship's Speed, the static
 * ShipController.MaxHealth, the GameManager's Points and Clock, FX particle counts and printed
 * sounds. Expected speeds start from 50, the speed at which the run test moves the ship 50 in one
 * second. The track test reads the private Rand by reflection to predict each spawn. The last two
 * tests run a whole race into the score screen.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class RaceTests : GameTest
{
	static T Pickup<T>(float z) where T : Component
	{
		T pickup = Add<T>("Pickup");
		// The renderer lets a collected pickup hide itself before the object goes.
		pickup.gameObject.AddComponent<Renderer>();
		pickup.transform.position = new Vector3(0, 0, z);
		return pickup;
	}

	[Fact]
	public void BoostPickupSpeedsTheShipThenGoes()
	{
		ShipController ship = Race();
		Boost boost = Pickup<Boost>(30);
		boost.FX = Prefab("FX");
		Engine.Step(0.1f);
		boost.SendMessage("OnTriggerEnter", ShipCollider);
		Assert.Contains("Sound: TurboClip", Output.ToString());
		// 62.5 is 50 × 1.25.
		Assert.Equal(62.5f, ship.Speed);
		// The effect is spawned one unit above the pickup at z = 30.
		Assert.Equal(new Vector3(0, 1, 30), GameObject.Find("FX(Clone)").transform.position);
		Assert.False(boost.renderer.enabled);
		Engine.Step(1.9f);
		Assert.True(boost.gameObject.activeInHierarchy);
		Engine.Step(0.2f);
		// The boost was still active 1.9 s after the hit and was gone by 2.1 s.
		Assert.False(boost.gameObject.activeInHierarchy);

		Boost passed = Pickup<Boost>(0);
		Engine.Step(0.1f);
		// Leaving a PickUpKiller trigger removes a pickup that the ship passed.
		passed.SendMessage("OnTriggerExit", Tagged("Killer", "PickUpKiller"));
		EndMission.EnableBoost = false;
		Boost off = Pickup<Boost>(0);
		Engine.Step(0.1f);
		Assert.False(passed.gameObject.activeInHierarchy);
		// With EnableBoost false, a new boost removes itself on its first step.
		Assert.False(off.gameObject.activeInHierarchy);
	}

	[Fact]
	public void PointPickupAddsPoints()
	{
		Race();
		Point point = Pickup<Point>(0);
		point.FX = Prefab("FX");
		Engine.Step(0.1f);
		point.SendMessage("OnTriggerEnter", ShipCollider);
		// The award is one of four values; Points started at 0, so the manager's total equals it.
		Assert.Contains(point.Points, new[] { 2f, 5f, 10f, 50f });
		Assert.Equal(point.Points, Manager.Points);
		Assert.Contains("Sound: PointClip", Output.ToString());

		EndMission.EnablePoints = false;
		Point off = Pickup<Point>(0);
		Engine.Step(0.1f);
		Assert.False(off.gameObject.activeInHierarchy);
	}

	[Fact]
	public void PowerUpBoostGrowsWithTurboLevel()
	{
		ShipController ship = Race();
		PowerUp up = Add<PowerUp>("PowerUp");
		up.SendMessage("OnTriggerEnter", ShipCollider);
		// 55 is 10% over 50; at TurboLevel 2 the next pickup gives 71.5, 30% over the current 55.
		Assert.Equal(55, ship.Speed, 3);
		PlayerPrefs.SetInt("TurboLevel", 2);
		up.SendMessage("OnTriggerEnter", ShipCollider);
		Assert.Equal(71.5, ship.Speed, 3);
		Assert.Contains("Sound: BoostClip", Output.ToString());
	}

	[Fact]
	public void PowerDownSlowsTheShip()
	{
		ShipController ship = Race();
		Add<PowerDown>("PowerDown").SendMessage("OnTriggerEnter", ShipCollider);
		// 40 is 50 × 0.8.
		Assert.Equal(40, ship.Speed, 3);
		Assert.Equal(Color.red, FX("FX_Electric").startColor);
		Assert.Equal(5, FX("FX_Electric").particleCount);
		Assert.Contains("Sound: SlowClip", Output.ToString());
	}

	[Fact]
	public void SwitcherShowsSpeedUpOrSlowDownAndGoes()
	{
		int slow = 0;
		for (int i = 0; i < 40; i++)
		{
			PowerUpSwitcher switcher = Add<PowerUpSwitcher>("Switcher");
			switcher.SpeedUp = Hidden("SpeedUp");
			switcher.SlowDown = Hidden("SlowDown");
			Engine.Step(0.1f);
			// Exactly one of the two is shown, and the switcher deactivates itself.
			Assert.NotEqual(switcher.SpeedUp.activeInHierarchy, switcher.SlowDown.activeInHierarchy);
			Assert.False(switcher.gameObject.activeInHierarchy);
			if (switcher.SlowDown.activeInHierarchy) slow++;
		}
		// Both outcomes must appear in 40 tries.
		Assert.InRange(slow, 1, 39);
	}

	[Fact]
	public void ObstacleHitsOnce()
	{
		ShipController ship = Race();
		ShipDestroy rock = Add<ShipDestroy>("Rock");
		rock.HitPrefab = Prefab("Hit");
		// A hand-built collision with one contact at (1, 2, 3); the hit effect must appear there.
		Collision hit = new Collision { gameObject = ship.gameObject, contacts = new[] { new ContactPoint { point = new Vector3(1, 2, 3), normal = Vector3.up } } };
		Engine.Step(0.1f);
		rock.SendMessage("OnCollisionStay", hit);
		Engine.Step(0.1f);
		rock.SendMessage("OnCollisionStay", hit);
		// Two stays one step apart take only 5 of the 100 health and print one HitClip line.
		Assert.Equal(95, ShipController.MaxHealth);
		Assert.Equal(new Vector3(1, 2, 3), GameObject.Find("Hit(Clone)").transform.position);
		Assert.Equal(1, FX("FX_Screen").particleCount);
		Assert.Single(Output.ToString().Split('\n'), l => l == "Sound: HitClip");
	}

	[Fact]
	public void ElectricHazardHurtsOnce()
	{
		Race();
		ShipElectrify arc = Add<ShipElectrify>("Arc");
		arc.Damage = 7;
		// Two stays with no step between take the 7 damage only once.
		arc.SendMessage("OnTriggerStay", ShipCollider);
		arc.SendMessage("OnTriggerStay", ShipCollider);
		Assert.Equal(93, ShipController.MaxHealth);
		Assert.Equal(Color.cyan, FX("FX_Electric").startColor);
		Assert.Equal(10, FX("FX_Electric").particleCount);
		Assert.Equal(1, FX("FX_Screen").particleCount);
		Assert.Contains("Sound: ElectricClip", Output.ToString());
	}

	[Fact]
	public void SlowHazardHurtsAndSlowsOnce()
	{
		ShipController ship = Race();
		ShipSlow mud = Add<ShipSlow>("Mud");
		mud.Damage = 3;
		Engine.Step(0.1f);
		mud.SendMessage("OnTriggerStay", ShipCollider);
		Engine.Step(0.1f);
		mud.SendMessage("OnTriggerStay", ShipCollider);
		Assert.Equal(97, ShipController.MaxHealth);
		// The slow hazard takes 3 once and sets the speed to 40, as a power-down does.
		Assert.Equal(40, ship.Speed, 3);
		Assert.Equal(Color.red, FX("FX_Electric").startColor);
	}

	[Fact]
	public void SpeedwayGivesSpeedAndPointsByTier()
	{
		ShipController ship = Race();
		// The booster's own z is compared with the caps, and reaching a cap counts, e.g. z = 100
		// with Cap1 = 100 is tier 1.
		PlayerPrefs.SetFloat("Cap1", 100);
		PlayerPrefs.SetFloat("Cap2", 200);
		PlayerPrefs.SetFloat("Cap3", 300);
		float[] speeds = { 8, 10, 12, 14 }, points = { 5, 10, 50, 50 };
		for (int tier = 0; tier < 4; tier++)
		{
			SpeedWayBooster booster = Add<SpeedWayBooster>("Booster");
			booster.transform.position = new Vector3(0, 0, 100 * tier);
			Engine.Step(0.1f);
			float speed = ship.Speed, total = Manager.Points;
			booster.SendMessage("OnTriggerEnter", ShipCollider);
			Assert.Equal(speed + speeds[tier], ship.Speed);
			Assert.Equal(total + points[tier], Manager.Points);
		}
	}

	[Fact]
	public void CheckpointAddsTimeAndMovesAhead()
	{
		Race();
		TimeTrigger gate = Add<TimeTrigger>("Gate");
		gate.transform.position = new Vector3(5, 1, 600);
		gate.SendMessage("OnTriggerExit", ShipCollider);
		// Each exit by the ship adds 5 s.
		Assert.Equal(5, Manager.Clock);
		// The gate moves to x = 0, y = 0 and ahead: 600 to 800 on the first pass, 800 to 1050 on
		// the second.
		Assert.Equal(new Vector3(0, 0, 800), gate.transform.position);
		gate.SendMessage("OnTriggerExit", ShipCollider);
		Assert.Equal(new Vector3(0, 0, 1050), gate.transform.position);
		// An untagged collider adds no time and does not move the gate.
		gate.SendMessage("OnTriggerExit", Tagged("Rock", "Untagged"));
		Assert.Equal(10, Manager.Clock);
		Assert.Equal(1050, gate.transform.position.z);
		Assert.Contains("Sound: CheckPointClip", Output.ToString());
	}

	static T Node<T>() where T : Component
	{
		T node = Add<T>("Node");
		node.gameObject.AddComponent<AudioSource>();
		node.gameObject.AddComponent<TrackSpawner>().Segment = Enumerable.Range(0, 6).Select(i => Prefab("Seg" + i)).ToArray();
		Engine.Step(0.1f);
		return node;
	}

	[Fact]
	public void TrackSpawnsByDistanceBandAndRoll()
	{
		Race();
		ScreenMessages big = Celebration("BIGMessages");
		// With caps at 1000 and 2000, nodes at z = 0, 1000 and 2000 fall in bands 0, 1 and 2.
		PlayerPrefs.SetFloat("Cap1", 1000);
		PlayerPrefs.SetFloat("Cap2", 2000);
		TrackNodeShifter node = Node<TrackNodeShifter>();
		node.MegaBonusSound = new AudioClip { name = "MegaBonus" };
		node.SpeedWaySound = new AudioClip { name = "SpeedWay" };
		node.MeteoritesSound = new AudioClip { name = "Meteorites" };
		// Per band: upper roll limit, then the type it spawns.
		int[][] bands = { new[] { 45, 0, 60, 5, 80, 4, 90, 1, 100, 2 }, new[] { 35, 0, 50, 4, 60, 5, 70, 1, 90, 2, 100, 3 }, new[] { 25, 0, 35, 4, 40, 1, 60, 5, 80, 2, 100, 3 } };
		// Types 1, 2 and 3 show a big message (Messages[5], [0], [1]); the others show none.
		Texture2D[] message = { null, big.Messages[5], big.Messages[0], big.Messages[1], null, null };
		FieldInfo rand = typeof(TrackNodeShifter).GetField("Rand", BindingFlags.NonPublic | BindingFlags.Instance);
		for (int i = 0; i < 300; i++)
		{
			// 100 passes per band: i = 0 to 99 is band 0, 100 to 199 band 1, 200 to 299 band 2.
			int band = i / 100, k = 0;
			node.transform.position = new Vector3(0, 0, 1000 * band);
			node.SendMessage("OnTriggerExit", ShipCollider);
			while ((int)rand.GetValue(node) >= bands[band][k]) k += 2;
			// The walk skips a pair while the roll is at or above its limit, e.g. band 0 with Rand
			// 50: 50 ≥ 45 moves on, 50 < 60 stops, so type 5; Rand must stay below 100 or the walk
			// runs off the table.
			int type = bands[band][k + 1];
			GameObject segment = GameObject.Find("Seg" + type + "(Clone)");
			// The segment is placed 200 ahead of the node.
			Assert.Equal(1000 * band + 200, segment.transform.position.z);
			// Cleared so a message from an earlier pass can't satisfy the check.
			big.Display.texture = null;
			node.SendMessage("OnTriggerEnter", ShipCollider);
			Assert.Same(message[type], big.Display.texture);
			// Removing the clone keeps the next Find from returning an old segment.
			Object.Destroy(segment);
			Engine.Step(0.1f);
		}
		Assert.Contains("Sound: Meteorites", Output.ToString());
	}

	[Fact]
	public void MissionTrackSpawnsFourThenStops()
	{
		Race();
		TrackNodeShifter_Missions node = Node<TrackNodeShifter_Missions>();
		for (int lot = 0; lot < 5; lot++)
		{
			node.SendMessage("OnTriggerExit", ShipCollider);
			// The first four exits spawn Seg0 to Seg3 in order; the fifth spawns nothing.
			Assert.Equal(lot < 4, GameObject.Find("Seg" + lot + "(Clone)") != null);
		}
		// 800 from a start at 0 fits one move of 200 for each of the four spawns.
		Assert.Equal(800, node.transform.position.z);
	}

	[Fact]
	public void RaceAchievementsAreSetOnceAndStayClaimed()
	{
		Race();
		Animation fanfare = Celebration("NewSucces").animation;
		SuccesSpeedWay way = Add<SuccesSpeedWay>("Way");
		SuccesMeteor meteor = Add<SuccesMeteor>("Meteor");
		Engine.Step(0.1f);
		way.SendMessage("OnTriggerExit", ShipCollider);
		meteor.SendMessage("OnTriggerExit", ShipCollider);
		// The first pass marks both achievements earned (1) and starts the fanfare.
		Assert.Equal(1, PlayerPrefs.GetInt("S16"));
		Assert.Equal(1, PlayerPrefs.GetInt("S18"));
		Assert.True(fanfare.isPlaying);

		// The achievements are marked claimed by hand; later passes must leave them at 2 and must
		// not replay the fanfare.
		PlayerPrefs.SetInt("S16", 2);
		PlayerPrefs.SetInt("S18", 2);
		fanfare.Stop();
		SuccesSpeedWay next = Add<SuccesSpeedWay>("Way");
		Engine.Step(0.1f);
		next.SendMessage("OnTriggerExit", ShipCollider);
		meteor.SendMessage("OnTriggerExit", ShipCollider);
		Assert.Equal(2, PlayerPrefs.GetInt("S16"));
		Assert.Equal(2, PlayerPrefs.GetInt("S18"));
		Assert.False(fanfare.isPlaying);
	}

	[Fact]
	public void TimerShowsMinutesAndSecondsUntilStopped()
	{
		Engine.Step(20);
		Timer timer = Add<Timer>("Timer");
		timer.ShowSec = Add<GUIText>("Sec");
		timer.ShowMin = Add<GUIText>("Min");
		Engine.Step(30.25f);
		// The 20 s that passed before the timer existed are not counted.
		Assert.Equal("0 30", timer.ShowMin.text + " " + timer.ShowSec.text);
		Engine.Step(45.25f);
		Assert.Equal("1 15.5", timer.ShowMin.text + " " + timer.ShowSec.text);
		timer.SendMessage("StopTimer");
		Engine.Step(10);
		// After StopTimer, the texts stay as they were.
		Assert.Equal("1 15.5", timer.ShowMin.text + " " + timer.ShowSec.text);
	}

	[Fact]
	public void ShieldShowsTheShipsShield()
	{
		ShipController ship = Race();
		ShieldIndicator shield = Add<ShieldIndicator>("Shield");
		shield.dl = shield.gameObject.AddComponent<GUITexture>();
		shield.ShieldLevel = Pics(5);
		ship.SendMessage("Damage", 40);
		Engine.Step(0.1f);
		// 40 damage leaves 60 of 100 health, shown by the third of the five images.
		Assert.Same(shield.ShieldLevel[2], shield.dl.texture);
	}

	static PassiveSkillHud Hud(int skill, int level)
	{
		PlayerPrefs.SetInt("PassiveSkill", skill);
		// The level key is Skill0 followed by the skill number plus 3, e.g. skill 2 reads Skill05.
		PlayerPrefs.SetInt("Skill0" + (skill + 3), level);
		PassiveSkillHud hud = Add<PassiveSkillHud>("Hud");
		hud.Skill = Add<Animation>("Skill").gameObject.AddComponent<GUITexture>();
		hud.SkillIcon = Pics(4);
		Engine.Step(0.1f);
		return hud;
	}

	[Fact]
	public void PassiveSkillRepairsAddsTimeOrResistsSlowdown()
	{
		ShipController ship = Race();
		ship.SendMessage("Damage", 20);
		PassiveSkillHud repair = Hud(2, 3);
		Assert.Same(repair.SkillIcon[2], repair.Skill.texture);
		Engine.Step(13.8f);
		// 80 after the 20 damage; the level 3 repair adds 5 between 13.8 s and 14 s.
		Assert.Equal(80, ShipController.MaxHealth);
		Engine.Step(0.2f);
		Assert.Equal(85, ShipController.MaxHealth);
		Assert.True(repair.Skill.animation.isPlaying);

		Hud(3, 0);
		Assert.Equal(0, Manager.Clock);
		Engine.Step(20.1f);
		// Skill 3 added 2 s within 20.1 s, even at level 0.
		Assert.Equal(2, Manager.Clock);

		Hud(1, 2);
		ship.SendMessage("SlowDown");
		// With skill 1 at level 2, a slowdown leaves 45 instead of 40.
		Assert.Equal(45, ship.Speed, 3);
	}

	[Fact]
	public void ScreenMessageShowsItsTexture()
	{
		ScreenMessages show = Celebration("Messages");
		show.SendMessage("ShowMessage", 3);
		Assert.Same(show.Messages[3], show.Display.texture);
		Assert.True(show.Display.enabled);
		Assert.True(show.Display.animation.isPlaying);
	}

	[Fact]
	public void ScaleAnimSetsWidth()
	{
		ScaleAnim bar = Add<ScaleAnim>("Bar");
		bar.transform.localScale = new Vector3(1, 2, 3);
		Engine.Step(0.5f);
		Engine.Step(0.5f);
		// After 1 s the x scale is 4; y and z keep their values.
		Assert.Equal(new Vector3(4, 2, 3), bar.transform.localScale);
	}

	static void Wire(score board)
	{
		Manager.Timer = Add<Timer>("Timer").gameObject;
		Manager.Timer.GetComponent<Timer>().ShowSec = Add<GUIText>("Sec");
		Manager.Timer.GetComponent<Timer>().ShowMin = Add<GUIText>("Min");
		Manager.Score = board.gameObject;
		Manager.StartTime = 10;
	}

	[Fact]
	public void RunEndsByClockOrShieldAndFillsTheScoreScreen()
	{
		ShipController ship = Race();
		score board = ScoreBoard();
		Wire(board);
		Manager.SendMessage("StartGame");
		Engine.Step(1);
		Assert.Equal(50, ship.transform.position.z);
		Manager.SendMessage("AddPoints", 40);
		Manager.SendMessage("AddTime", 5);
		ship.SendMessage("Damage", 30);
		// StartTime 10 plus the 5 s added gives 15 s: still running at 14.5 s, over by 15.5 s.
		Run(13.5f);
		Assert.True(GameManager.GameActive);
		Run(1);
		Assert.False(GameManager.GameActive);
		float z = ship.transform.position.z;
		Run(6);
		Assert.Equal(z, ship.transform.position.z);
		Assert.Equal("" + z, board.ShowDistance.text);
		Assert.Equal("40", board.ShowPoints.text);
		// The damage text shows the 70 health left after 30 damage.
		Assert.Equal("70", board.ShowDamage.text);
		// With Xscore unset, the point score equals the 40 points; with Xscore 2 in the next test,
		// 40 points give 80.
		Assert.Equal("40", board.ShowPointScore.text);
		Assert.True(board.Buttons.activeSelf);

		ship.SendMessage("Repare", 50);
		// 70 + 50 is held at 100.
		Assert.Equal(100, ShipController.MaxHealth);
		Manager.SendMessage("StartGame");
		ship.SendMessage("Damage", 120);
		Engine.Step(0.1f);
		Assert.False(GameManager.GameActive);
		// 120 damage ends the run at once, with health held at 0 rather than -20.
		Assert.Equal(0, ShipController.MaxHealth);
	}

	[Fact]
	public void ScoreScreenTalliesGradesAndSaves()
	{
		// PlayerPrefs is not cleared between rounds, so Cash and TotalDistance add up over both
		// rounds.
		PlayerPrefs.SetInt("Xscore", 2);
		PlayerPrefs.SetInt("GP", 1);
		string[] language = { "en-US", "fr-FR" };
		int[] grade = { 3, 5 };
		for (int round = 0; round < 2; round++)
		{
			Engine.Reset();
			System.Globalization.CultureInfo.CurrentUICulture = new System.Globalization.CultureInfo(language[round]);
			score board = ScoreBoard();
			Engine.Step(0.1f);
			board.SendMessage("GetScore", 40);
			board.SendMessage("GetHealth", 30);
			board.SendMessage("ScoreScreen", 12000);
			Run(6);
			// 1200 + 80 + 60 = 1340; 1200 is a tenth of the 12000 distance, and 80 is 40 points ×
			// Xscore 2.
			Assert.Equal("1200 80 60 1340", board.ShowDistanceScore.text + " " + board.ShowPointScore.text + " " + board.ShowDamageScore.text + " " + board.ShowTotal.text);
			// The grade image differs by culture: index 3 under en-US, 5 under fr-FR.
			Assert.Same(board.TextureNote[grade[round]], board.Note.texture);
			Assert.Equal(1340 * (round + 1), PlayerPrefs.GetInt("Cash"));
			bool online = Application.internetReachability != NetworkReachability.NotReachable;
			// Which panel shows depends on the machine's network reachability.
			Assert.Equal(online, board.ScorePanel.activeSelf);
			Assert.Equal(!online, board.ShowNet.activeSelf);
		}
		Assert.Equal(12000, PlayerPrefs.GetFloat("Best"));
		// Best stays 12000, while TotalDistance sums both rounds.
		Assert.Equal(24000, PlayerPrefs.GetFloat("TotalDistance"));
		// These runs set S12, S05 and S06 to 1; S13 and S07 stay unset.
		Assert.Equal("1 0 1 1 0", string.Join(" ", new[] { "S12", "S13", "S05", "S06", "S07" }.Select(k => PlayerPrefs.GetInt(k))));
	}
}
