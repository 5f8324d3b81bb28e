/*
 * Base class for the game tests. The constructor puts the shared static state back (engine,
 * PlayerPrefs, EndMission and GameManager flags, loaded level, UI culture) and routes Console
 * output into Output, where tests look for "Sound: <clip>" lines. The helpers create scene objects
 * under the names and parents the game code finds them by, as Manager, ShipCollider and FX do with
 * GameObject.Find. Parallel runs are off because all of this state is static.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene and empty PlayerPrefs, and reads what the game printed.
public class GameTest
{
	/// <summary>
	/// xUnit creates a new instance for each test, so each test starts with an empty writer.
	/// </summary>
	protected StringWriter Output = new StringWriter();

	public GameTest()
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		EndMission.EnableBoost = true;
		EndMission.EnablePoints = true;
		GameManager.GameActive = false;
		Application.loadedLevelName = null;
		// The invariant culture is the default so number texts don't depend on the machine;
		// language tests set their own culture afterwards.
		CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;
		Console.SetOut(Output);
	}

	protected static T Add<T>(string name, GameObject parent = null) where T : Component
	{
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		// If the new object already has a T, as with the Transform that Prefab asks for, that
		// component is returned and no second one is added.
		return g.GetComponent<T>() ?? g.AddComponent<T>();
	}

	protected static GameObject Hidden(string name)
	{
		GameObject g = Add<Animation>(name).gameObject;
		// Left inactive so a test can see whether the game code activated it.
		g.SetActive(false);
		return g;
	}

	protected static Collider Tagged(string name, string tag)
	{
		Collider c = Add<Collider>(name);
		c.gameObject.tag = tag;
		return c;
	}

	protected static Texture2D[] Pics(int count)
	{
		return Enumerable.Range(0, count).Select(i => new Texture2D { name = "Pic" + i }).ToArray();
	}

	// Gives each AudioClip field of a component a clip named after the field.
	protected static void Clips(Component c)
	{
		c.gameObject.AddComponent<AudioSource>();
		foreach (FieldInfo f in c.GetType().GetFields().Where(f => f.FieldType == typeof(AudioClip)))
			f.SetValue(c, new AudioClip { name = f.Name });
	}

	protected static void Sounds()
	{
		Clips(Add<SoundManager>("_SoundManager"));
	}

	// The race's objects that the pickups and hazards look up, started.
	protected static ShipController Race()
	{
		Sounds();
		Add<GameManager>("_GameManager");
		ShipController ship = Add<ShipController>("Game_Controller");
		ship.gameObject.tag = "Player";
		ship.gameObject.AddComponent<Collider>();
		GameObject camera = new GameObject("MainCamera");
		// Parented under the ship so the path Game_Controller/MainCamera/<name> used by FX
		// resolves.
		camera.transform.parent = ship.transform;
		Add<ParticleSystem>("FX_Electric", camera);
		Add<ParticleSystem>("FX_Screen", camera);
		// One short step lets the new components run before a test sends them messages.
		Engine.Step(0.01f);
		return ship;
	}

	protected static GameManager Manager { get { return GameObject.Find("_GameManager").GetComponent<GameManager>(); } }
	protected static Collider ShipCollider { get { return GameObject.Find("Game_Controller").GetComponent<Collider>(); } }

	protected static ParticleSystem FX(string name)
	{
		return GameObject.Find("Game_Controller/MainCamera/" + name).particleSystem;
	}

	protected static Transform Prefab(string name)
	{
		Transform prefab = Add<Transform>(name);
		// Spawned copies appear as "<name>(Clone)", which is how tests find them.
		prefab.gameObject.SetActive(false);
		return prefab;
	}

	protected static ScreenMessages Celebration(string name)
	{
		GameObject root = GameObject.Find("Celebration") ?? new GameObject("Celebration");
		ScreenMessages show = Add<ScreenMessages>(name, root);
		show.Display = show.gameObject.AddComponent<GUITexture>();
		show.gameObject.AddComponent<Animation>();
		show.Messages = Pics(9);
		return show;
	}

	// The score screen with its texts, panels, grade images and sounds, as the scene wires it.
	protected static score ScoreBoard()
	{
		score board = Add<score>("Score");
		Clips(board);
		foreach (FieldInfo f in typeof(score).GetFields())
		{
			if (f.FieldType == typeof(GUIText)) f.SetValue(board, Add<Animation>(f.Name).gameObject.AddComponent<GUIText>());
			if (f.FieldType == typeof(GameObject)) f.SetValue(board, Hidden(f.Name));
		}
		board.Note = Add<Animation>("Note").gameObject.AddComponent<GUITexture>();
		board.TextureNote = Pics(9);
		board.TimeOffset = 0.5f;
		Celebration("NewSucces");
		return board;
	}

	protected static void Run(float seconds)
	{
		// Steps of 0.1 s until the running total reaches seconds, so Run(1) is about ten steps;
		// float rounding of the total can shift the last step.
		for (float t = 0; t < seconds; t += 0.1f) Engine.Step(0.1f);
	}
}
