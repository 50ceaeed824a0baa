// The start: plays the host's part that Unity's scenes and player play. It builds the game's levels
// from the scripts in src/, registers them with the stand-in engine, loads "menu" and runs typed
// commands: click X Y, move X Y, wait S, show. The camera shows 16 by 12 units on 800 by 600 pixels,
// so a point (x, y) of the world is the pixel (400 + 50x, 300 + 50y).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Game
{
	// Set when a level is built, until its first frame has run.
	static bool loaded;

	public static void Main ()
	{
		Register ();
		Application.LoadLevel ("menu");
		Host.Frame ();
		FirstFrame ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			float Number (int i) => float.Parse (words [i], CultureInfo.InvariantCulture);
			switch (words.FirstOrDefault ()) {
			case "click":
				Host.Move (Number (1), Number (2));
				Host.Press ();
				Host.Frame ();
				break;
			case "move":
				Host.Move (Number (1), Number (2));
				Host.Frame ();
				break;
			case "wait":
				Host.Run (Number (1));
				break;
			case "show":
				Console.Write (Host.Show ());
				break;
			}
			FirstFrame ();
		}
	}

	// A level that the last frame built runs its first frame before the next command is read: a player
	// sees a level, and so clicks in it, only once that frame has run.
	static void FirstFrame ()
	{
		if (loaded) {
			loaded = false;
			Host.Frame ();
		}
	}

	public static void Register ()
	{
		Level ("menu", Menu);
		Level ("options", Options);
		Level ("level1", () => Field ());
		Level ("level2", () => Generator (Field ()));
		Level ("win", Win);
	}

	static void Level (string name, Action build) => Host.Register (name, () => {
		Console.WriteLine ("level " + name);
		loaded = true;
		build ();
	});

	// The one helper for every object: placed at (x, y, z), local to parent if one is given, with a box
	// collider when it has a width.
	static GameObject Box (string name, float x, float y, float z, float width = 0, float height = 0, Transform parent = null, string tag = "Untagged", bool trigger = false)
	{
		var g = new GameObject (name) { tag = tag };
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3 (x, y, z);
		if (width > 0) {
			var box = g.AddComponent<Collider2D> ();
			box.size = new Vector2 (width, height);
			box.isTrigger = trigger;
		}
		return g;
	}

	static GameObject Prefab (GameObject g)
	{
		Host.Prefab (g);
		return g;
	}

	static GameObject Hidden (GameObject g)
	{
		g.SetActive (false);
		return g;
	}

	static GameObject Camera ()
	{
		var g = Box ("camera", 0, 0, -16, tag: "MainCamera");
		g.AddComponent<Camera> ().orthographicSize = 6;
		return g;
	}

	static GameObject Music ()
	{
		var g = Box ("music", 0, -5.5f, 0);
		g.AddComponent<AudioSource> ();
		return g;
	}

	static GameObject Button (string name, float x, float y, string load = null)
	{
		var g = Box (name, x, y, 0, 3, 1.2f);
		if (load != null)
			g.AddComponent<Load> ().load = load;
		return g;
	}

	// The icons of level1 and level2, at pixels (250, 350) and (550, 350); the menu's start hidden, load
	// their level and are shown by Appear.
	static GameObject[] Icons (bool menu) => new [] { "level1", "level2" }.Select ((level, i) => {
		var g = Box (level + " icon", -3 + 6 * i, 1, 0, 2, 2);
		if (menu)
			Hidden (g).AddComponent<LoadLevel> ().level = level;
		return g;
	}).ToArray ();

	// The shown button, "sound", sets the music's volume to 0 and shows "mute", which sets it back to 1.
	static GameObject[] SoundPair (GameObject music, float x, float y, float z)
	{
		var pair = new [] { Box ("sound", x, y, z, 1, 1), Hidden (Box ("mute", x, y, z, 1, 1)) };
		for (var i = 0; i < 2; i++) {
			var button = pair [i].AddComponent<SoundVolume> ();
			button.volume = i;
			button.sound = music;
			button.iconSound = pair [1 - i];
		}
		return pair;
	}

	// Play at pixel (400, 200), Options at (400, 100), the sound pair at (725, 525).
	static void Menu ()
	{
		Camera ();
		var appear = Box ("unlocks", 0, 0, 0).AddComponent<Appear> ();
		appear.level = Icons (true);
		appear.scenes = new int [2];
		Button ("play", 0, -2, "level1");
		Button ("options", 0, -4, "options");
		SoundPair (Music (), 6.5f, 4.5f, 0);
	}

	// Reset at pixel (400, 225), back to the menu at (400, 100).
	static void Options ()
	{
		Camera ();
		var reset = Button ("reset", 0, -1.5f).AddComponent<Reset> ();
		reset.level = Icons (false);
		reset.scenes = new int [2];
		Button ("menu", 0, -4, "menu");
	}

	// Saving at pixel (400, 350), back to the menu at (400, 200).
	static void Win ()
	{
		Camera ();
		var saving = Button ("save", 0, 1).AddComponent<Saving> ();
		saving.scenes = new int [2];
		saving.noScene = 0;
		Button ("menu", 0, -2, "menu");
	}

	// A prefab that ends by itself after half a second: booms, impacts and the refusal marker.
	static GameObject Fading (string name)
	{
		var s = Prefab (Box (name, 0, 0, 0)).AddComponent<Spells> ();
		s.doAutoDestroy = true;
		s.timeForDeath = 0.5f;
		return s.gameObject;
	}

	static GameObject Spell (string name, int charger, float speed, Action<Spells> effect, bool trigger = true)
	{
		var g = Prefab (Box (name, 0, 0, 0, 1, 1, tag: "spells", trigger: trigger));
		g.AddComponent<AudioSource> ();
		var s = g.AddComponent<Spells> ();
		s.charger = charger;
		s.speed = speed;
		effect (s);
		return g;
	}

	// A family of spells by strength: index i holds i charges; index 0 is not used by Biblio's table.
	static List<GameObject> Family (string name, int count, float speed, Action<Spells> effect, bool trigger = true) =>
		Enumerable.Range (0, count + 1).Select (i => i == 0 ? null : Spell (name + " " + i, i, speed, effect, trigger)).ToList ();

	static void Burn (Spells s)
	{
		s.DoDamageSec = true;
		s.damage = 1;
		s.initTimeForDamage = s.timeForDamage = 1;
		s.doAutoDestroy = true;
		s.timeForDeath = 4;
	}

	static GameObject Foe (string tag, float life, float speed, int point, GameObject boom)
	{
		var g = Box (tag, 0, 0, 0, 1, 1, tag: tag);
		g.layer = LayerMask.NameToLayer ("foe");
		var foe = g.AddComponent<Foe> ();
		foe.life = foe.lifeMax = life;
		foe.speed = speed;
		foe.point = point;
		foe.boom = boom;
		foe.lifeBar = Box ("life", 0, 0.7f, 0, parent: g.transform).AddComponent<SpriteRenderer> ();
		foe.posA = Box ("front top", -0.4f, 0.3f, 0, parent: g.transform);
		foe.posB = Box ("front bottom", -0.4f, -0.3f, 0, parent: g.transform);
		return Prefab (g);
	}

	/// <summary>
	/// level1: the field is the play plane at z 5, from x -5 to 6 (pixels 150 to 700) and y -2.5 to 4.5
	/// (pixels 175 to 525), covered by the cast zone. The eggs lie below it at pixels (200..600, 75), the
	/// base on the left, the foes come from the right. The pause button is at pixel (760, 558); in the
	/// pause menu, play is at (300, 300), home at (500, 300) and sound or mute at (400, 175).
	/// </summary>
	static GameObject[] Field ()
	{
		var camera = Camera ();
		var music = Music ();
		var boom = Fading ("boom");

		var zone = Box ("zone", 0.5f, 1, 4, 11, 7, trigger: true);
		zone.AddComponent<EnterZone> ();
		zone.AddComponent<MouseEnter> ();
		var nO = Fading ("nO");
		Box ("no click", 0, 0, 0).AddComponent<NoClick> ().nO = nO;

		var biblio = Box ("biblio", 0, 0, 0).AddComponent<Biblio> ();
		biblio.walls = Family ("wall", 3, 0, s => {
			s.doAutoDestroy = true;
			s.timeForDeath = 3;
		}, false);
		foreach (var wall in biblio.walls.Skip (1)) {
			wall.layer = LayerMask.NameToLayer ("wall");
			wall.AddComponent<CollisionImpact> ();
		}
		biblio.fireballs = Family ("fireball", 3, 6, s => {
			s.doDamage = s.doDestroy = true;
			s.damage = 1;
		});
		biblio.winds = Family ("wind", 3, 5, s => {
			s.doPush = true;
			s.pushInit = 0.5f;
		});
		biblio.waterballs = Family ("waterball", 5, 4, s => {
			s.doSlow = s.doDestroy = true;
			s.slowInit = 2;
		});
		biblio.magmaballs = Family ("magmaball", 3, 4, s => {
			s.doDamage = s.doStun = s.doDestroy = true;
			s.damage = 2;
			s.stunInit = 1;
		});
		biblio.blazingfire = Family ("blazingfire", 3, 0, Burn);
		biblio.swamp = Family ("swamp", 3, 0, Burn);
		biblio.explosion = Family ("explosion", 3, 0, s => {
			s.doDamage = s.doAutoDestroy = true;
			s.damage = 2;
			s.timeForDeath = 0.3f;
		});
		biblio.shurikenFrost = Family ("shurikenFrost", 3, 7, s => {
			s.doDamage = s.doSlow = true;
			s.damage = 1;
			s.slowInit = 1;
		});
		var thunder = Box ("thunder", 0, 0, 0);
		thunder.AddComponent<Spells> ().charger = 1;
		thunder.AddComponent<Thunder> ().thunder = Enumerable.Range (0, 5).Select (i => {
			var bolt = Hidden (Box ("bolt " + i, -4 + 2 * i, 0, 0, 1.5f, 7, thunder.transform, trigger: true));
			var s = bolt.AddComponent<Spells> ();
			s.doDamage = true;
			s.damage = 3;
			return bolt;
		}).ToArray ();
		biblio.thunder = Prefab (thunder);
		biblio.miss = Spell ("miss", 1, 4, s => { });
		biblio.nO = nO;
		biblio.logoList = Enumerable.Range (0, 11).Select (i => Hidden (Box ("logo " + i, -2, 5.3f, 0))).ToArray ();
		biblio.blockEggs = Hidden (Box ("block eggs", 0, -4.5f, 1, 11, 1.6f));
		biblio.spawnStart = Box ("spawn start", -5.5f, 0, 5).transform;
		biblio.centerPos = Box ("center", 0.5f, 1, 5).transform;
		biblio.posRecap = Box ("recap", -7.5f, 5.3f, 0).transform;
		biblio.texturColors = new [] { "red", "green", "blue", "brown" }.Select (c => Prefab (Box ("recap " + c, 0, 0, 0, tag: "Eggs"))).ToList ();

		var eggs = new [] { "fire", "water", "earth", "wind" }.Select (element => {
			var egg = Prefab (Box (element, 0, 0, 0, 1.2f, 1.2f, tag: element));
			egg.AddComponent<Egg> ();
			return egg;
		}).ToArray ();
		biblio.spawnation = Enumerable.Range (0, 5).Select (i => {
			var spawner = Box ("spawner " + i, -4 + 2 * i, -4.5f, 3).AddComponent<Spawner> ();
			spawner.prefabs = eggs;
			spawner.biblio = biblio;
			return spawner;
		}).ToArray ();

		var foes = new [] { Foe ("foe", 2, 1, 10, boom), Foe ("foeBadass", 6, 0.7f, 30, boom), Foe ("foeKami", 1, 1.5f, 5, boom) };
		var waves = Box ("waves", 7, 1, 5).AddComponent<NumberCharge> ();
		waves.poper = Enumerable.Range (0, 3).Select (i => {
			var poper = Box ("poper " + i, 7, 3.5f - 2.5f * i, 5);
			poper.AddComponent<Poper> ().enemies = foes;
			return poper;
		}).ToArray ();
		waves.timer = 20;
		waves.startTime = 3;
		waves.spawnDelay = 1;
		waves.limitMob = 4;
		waves.scenes = new int [2];
		waves.noScene = 1;
		waves.nextlevel = "win";

		var bastion = Box ("base", -7, 1, 5, 2, 7, trigger: true).AddComponent<HitSecond> ();
		bastion.staites = new [] { Box ("base whole", 0, 0, 0, parent: bastion.transform), Hidden (Box ("base cracked", 0, 0, 0, parent: bastion.transform)), Hidden (Box ("base ruined", 0, 0, 0, parent: bastion.transform)) };
		bastion.lifeBar = Box ("base life", 0, 4, 0, parent: bastion.transform).AddComponent<SpriteRenderer> ();
		bastion.life = bastion.maxLife = 10;
		bastion.time = 1;
		bastion.damage = 1;
		bastion.damageKami = 2;
		bastion.boom = boom;
		bastion.impact = Fading ("impact");
		bastion.nextLevel = "menu";
		Box ("pit", -8.5f, 1, 5, 1, 7, trigger: true).AddComponent<Destroy> ();
		Box ("limit", 8.5f, 1, 5, 1, 12, trigger: true).AddComponent<TriggerLimit> ();
		Box ("cleaner", 0, 0, 0).AddComponent<dELETTRACH> ();

		Box ("score", 0, 0, 0).AddComponent<ScoreManager> ().style = new GUIStyle ();
		var charges = Box ("charges", 0, 0, 0).AddComponent<TextMesh> ();
		charges.charge = biblio;
		charges.numCharge = Enumerable.Range (0, 5).Select (i => Hidden (Box ("charges " + (5 - i), -0.5f, 5.3f, 0))).ToArray ();

		var pauseButton = Box ("pause", 0, 0, 0, 1, 1);
		var place = pauseButton.AddComponent<ScreenPos> ();
		place.x = 0.95f;
		place.y = 0.93f;
		place.mainCam = camera;
		var block = Hidden (Box ("block", 0, 0, -10, 16, 12));
		block.AddComponent<CollisionMouse> ();
		var fond = Hidden (Box ("fond", 0, 0, -11));
		fond.AddComponent<Desactivatore> ().other = biblio.logoList;
		var play = Hidden (Box ("play", -2, 0, -12, 1.5f, 1.5f));
		var home = Hidden (Box ("home", 2, 0, -12, 1.5f, 1.5f));
		var sound = SoundPair (music, 0, -2.5f, -12);
		sound [0].SetActive (false);
		foreach (var (button, doPause) in new [] { (pauseButton, false), (play, true), (home, true) }) {
			var pause = button.AddComponent<GamePause> ();
			pause.doPause = doPause;
			pause.doHome = button == home;
			pause.level = "menu";
			pause.thepause = pauseButton;
			pause.block = block;
			pause.fond = fond;
			pause.play = play;
			pause.home = home;
			pause.sound = sound [0];
			pause.soundMute = sound [1];
			pause.voluAudio = music;
			pause.trigger = zone;
			if (!doPause)
				biblio.pause = pause;
		}
		var resume = play.AddComponent<Continue> ();
		resume.pause = pauseButton;
		resume.block = block;
		resume.fond = fond;
		resume.play = play;
		resume.home = home;
		resume.sound = sound [0];

		var gui = Box ("gui", 0, 0, 0);
		gui.AddComponent<GUITexture> ();
		gui.AddComponent<GuiTest> ().someTexture = new Texture2D ();
		var manager = Box ("spell manager", 0, 0, 0).AddComponent<SpellManager> ();
		manager.spells = new List<GameObject> ();
		manager.prefabs = new List<GameObject> { Prefab (Box ("spark", 0, -5.5f, 0)) };
		return foes;
	}

	// level2: a generator beside the popers; every other of its eleven slots is on.
	static void Generator (GameObject[] foes)
	{
		var generator = Box ("generator", 7, 4.5f, 5).AddComponent<GeneratorManager> ();
		generator.countdown = 3;
		generator.pop = Enumerable.Range (0, 11).Select (i => i % 2 == 0).ToArray ();
		generator.foe = foes [0];
		generator.foeBadass = foes [1];
		generator.foeKami = foes [2];
	}
}
