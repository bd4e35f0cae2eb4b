/*
 * Builds the OrbWars scene from engine objects and plays it from text commands. Start registers
 * Load as level 0, empties the Host and calls Load, which creates the game's objects and keeps the
 * main ones in static fields. Run turns each line from Main into a click, key, message, field
 * write or contact, plays frames through Host.Frame, and prints the game's state and drawing. A
 * level load inside a frame calls Load again, which replaces those fields.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

//The host's part: builds the OrbWars scene and plays it from typed commands
public static class Scene {
	/// <summary>
	/// Replaced on every Load, including when a frame loads the level, so callers should read it
	/// again after each Run.
	/// </summary>
	public static GameControl game;
	public static SpawnerControl spawner;
	public static GameObject ground;
	public static GameObject body;
	
	// Registers OrbWars as level 0 and loads it into an empty scene.
	public static void Start () {
		// Clearing first keeps OrbWars alone at index 0 when Start runs again, so both
		// LoadLevel(0) and LoadLevel("OrbWars") reach Load.
		Application.levels.Clear();
		Application.levels.Add(new KeyValuePair<string, Action>("OrbWars", Load));
		Host.Clear();
		Time.timeScale = 1;
		Load();
	}
	
	public static void Load () {
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		spawner = camera.AddComponent<SpawnerControl>();
		
		GameObject control = new GameObject("GameControl");
		game = control.AddComponent<GameControl>();
		control.AddComponent<GUITexture>();
		control.AddComponent<AudioSource>();
		// Gives each public Texture2D and AudioClip field an object named after the field, so
		// drawn lines and "sound:" lines show field names, as in "sound: SaberOnSound".
		foreach (FieldInfo field in typeof(GameControl).GetFields()) {
			if (field.FieldType == typeof(Texture2D)) field.SetValue(game, new Texture2D { name = field.Name });
			if (field.FieldType == typeof(AudioClip)) field.SetValue(game, new AudioClip { name = field.Name });
		}
		game.guiSkin = new GUISkin();
		game.FaceBookLink = new GameObject("FaceBookLink");
		game.SaberSFX = new GameObject("SaberSFX").AddComponent<AudioSource>();
		game.HealthControl = new GameObject("Player").AddComponent<DamageTaker>();
		game.OrbMorphControl = camera.AddComponent<OrbMorpher>();
		game.HelpPlayTime = 2;
		
		// Places on the 1920x1080 screen, as the scene holds them
		game.pauseBtnXposition = 40; game.pauseBtnYposition = 160; game.pauseBtnXSize = 120; game.pauseBtnYSize = 120;
		game.quitMenuBackgroundpositionY = 240; game.quitMenuBackgroundSizeX = 800; game.quitMenuBackgroundSizeY = 600;
		game.yesXposition = 760; game.yesYposition = 640; game.noXposition = 1160; game.noYposition = 640;
		game.ButtonXSize = 200; game.ButtonYSize = 100;
		game.HealthpositionX = 880; game.HealthpositionY = 1040; game.HealthSizeX = 800; game.HealthSizeY = 40;
		game.CoolDownpositionX = 880; game.CoolDownpositionY = 980; game.CoolDownSizeX = 400; game.CoolDownSizeY = 20;
		game.MultiplierFeedBackXpos = 440; game.MultiplierFeedBackYpos = 980; game.MultiplierFeedBackXsize = 120; game.MultiplierFeedBackYsize = 120;
		game.XposScoreGrafix = 40; game.YposScoreGrafix = 1040; game.XsizeScoreGrafix = 200; game.YsizeScoreGrafix = 60;
		// The tests expect the score label at (260,40,200,60), and at (195,40,150,60) when
		// Screen.width is 1440: x and width are multiplied by 1440/1920 = 0.75.
		game.Xpositionscore = 260; game.Ypositionscore = 1040; game.Xsizescore = 200; game.Ysizescore = 60;
		game.helpGraphXposition = 560; game.helpGraphYposition = 300; game.helpGraphXSize = 800; game.helpGraphYSize = 600;
		game.yposHighSCORE = 500; game.ySizeHighSCORE = 150; game.ypositionStartHighscoreScreen = 80;
		game.xpositionscoreScreen = 860; game.ypositionscoreScreen = 400; game.xsizescoreScreen = 200; game.ysizescoreScreen = 60;
		game.xpositionHighscoreScreen = 860; game.ypositionHighscoreScreen = 500; game.xsizeHighscoreScreen = 200; game.ysizeHighscoreScreen = 60;
		game.newHIGHScoreXpos = 1360; game.newHIGHScoreYpos = 100; game.newHIGHScoreXsize = 800; game.newHIGHScoreYsize = 100;
		
		new GameObject("HeapExpander").AddComponent<HeapExpander>();
		ground = new GameObject("Ground");
		ground.tag = "Ground";
		ground.AddComponent<Collider>();
		body = new GameObject("Body");
		body.AddComponent<Collider>();
		body.AddComponent<IgnoreGroundCollision>().Ground = ground;
		Console.WriteLine("loaded: OrbWars");
	}
	
	// Runs one command line, then prints the state and what the last frame drew.
	public static void Run (string line) {
		// Repeated spaces are allowed; a blank line or one starting with # returns before any
		// frame plays.
		string[] word = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0 || word[0].StartsWith("#")) return;
		int frames = 1;
		try {
			switch (word[0]) {
			case "wait":
				// Converts to frames at 30 a second, rounded: wait 0.1 plays 3 frames, wait 2.9
				// plays 87, and wait 0 or less plays none, though the state still prints.
				frames = (int)Math.Round(float.Parse(word[1], CultureInfo.InvariantCulture) * 30);
				break;
			case "click":
				Input.clickAt = new Vector2(float.Parse(word[1], CultureInfo.InvariantCulture), float.Parse(word[2], CultureInfo.InvariantCulture));
				Input.clicked = true;
				break;
			case "key":
				Input.keyUp = (KeyCode)Enum.Parse(typeof(KeyCode), word[1]);
				break;
			case "send":
				// Calls the named method on each component of the GameControl object, with null as
				// its argument if it takes one; a name that no component has does nothing.
				game.gameObject.SendMessage(word[1]);
				break;
			case "set":
				Set(word[1], word[2]);
				break;
			case "touch":
				Collider bodyCollider = body.GetComponent<Collider>();
				Collider groundCollider = ground.GetComponent<Collider>();
				if (Physics.GetIgnoreCollision(bodyCollider, groundCollider)) {
					Console.WriteLine("contact ignored");
				} else {
					body.SendMessage("OnCollisionEnter", new Collision(groundCollider));
					Console.WriteLine("contact delivered");
				}
				break;
			default:
				throw new FormatException();
			}
		} catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException) {
			// A missing word throws IndexOutOfRangeException, a bad number or command
			// FormatException, and a bad key or field ArgumentException; none of these plays a
			// frame.
			Console.WriteLine("unknown command: " + line);
			return;
		}
		// Every command but wait plays one frame; wait plays S seconds at 30 frames a second.
		for (; frames > 0; frames--) {
			Host.Frame(1 / 30f);
		}
		// Read after the frames, so a level loaded during them shows its new GameControl.
		Console.WriteLine("state: panel=" + game.guiTexture.texture?.name + " started=" + game.GameStarted + " over=" + game.GameOver
			+ " pause=" + game.Pause + " quit=" + game.QuitMenu + " score=" + game.Score + " health=" + game.Health
			+ " multiplier=" + game.Multiplier + " highscore=" + game.PlayerHighScore + " orbs=" + spawner.orbcount + " timeScale=" + Time.timeScale);
		Console.WriteLine("drawn: " + string.Join(", ", GUI.drawn));
	}
	
	// Sets a public field on the first behaviour in the scene that has it.
	private static void Set (string name, string value) {
		// Objects come in creation order and components in add order, so a field on the camera's
		// SpawnerControl, such as maximumOrbs, is found before any later field of that name.
		foreach (MonoBehaviour behaviour in Host.Behaviours()) {
			FieldInfo field = behaviour.GetType().GetField(name);
			if (field != null) {
				// Parses the text to the field's type with invariant culture, e.g. "true" for a
				// bool; text that does not parse throws FormatException.
				field.SetValue(behaviour, Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
				return;
			}
		}
		throw new ArgumentException(name);
	}
}

public class Program {
	static void Main () {
		Scene.Start();
		string line;
		while ((line = Console.ReadLine()) != null) {
			Scene.Run(line);
		}
	}
}
