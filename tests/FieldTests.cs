/*
 * Checks level1, and the level2 generator, by loading a level with a chosen random seed and
 * advancing time with Host.Run or Host.Frame. Input goes through the pointer helpers of Play, and
 * the results are read from tagged or named scene objects, from public fields and, for the current
 * spell, from a private field through reflection. Each test reloads its level because engine state
 * is static, so no test depends on another's scene.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The jobs of level1. Seed 259 spawns the eggs fire, wind, wind, wind, fire; seed 1 has an earth egg.</summary>
public class FieldTests : Play
{
	/// <summary>
	/// Results are grouped by tag in the order listed; "Foe" with a capital F is not among these
	/// tags.
	/// </summary>
	static GameObject[] Foes () => new [] { "foe", "foeBadass", "foeKami" }.SelectMany (GameObject.FindGameObjectsWithTag).ToArray ();

	/// <summary>
	/// If currentSpell is renamed, GetField returns null and GetValue then throws
	/// NullReferenceException, failing every test that uses this helper.
	/// </summary>
	static GameObject CurrentSpell (Biblio biblio) =>
		(GameObject)typeof (Biblio).GetField ("currentSpell", BindingFlags.Instance | BindingFlags.NonPublic).GetValue (biblio);

	/// <summary>
	/// 0.22 s is just past the point where the eggs appear: the next test finds none at 0.18 s and
	/// five at 0.22 s.
	/// </summary>
	static Biblio Level1 (int seed)
	{
		Load ("level1", seed);
		Host.Run (0.22f);
		return Find<Biblio> ();
	}

	[Fact]
	public void EggsSpawnAndComeBackAfterTheLastCharge ()
	{
		Load ("level1");
		Host.Run (0.18f);
		Assert.Empty (Eggs ());
		Host.Run (0.04f);
		Assert.Equal (5, Eggs ().Length);
		// Clicking an egg takes it off the field (5 to 4), and a click inside the play area at
		// world (0, 1) brings all five back.
		Click (Eggs () [0]);
		Assert.Equal (4, Eggs ().Length);
		Point (0, 1);
		Assert.Equal (5, Eggs ().Length);
	}

	[Fact]
	public void EggsMixTheSpellOfTheTableOrTheMiss ()
	{
		// Seed 259 lays the eggs out as fire, wind, wind, wind, fire. Fire alone picks
		// fireballs[1] with logo 1, fire then wind picks blazingfire[1] with logo 6, and a third
		// egg gives the miss spell with one charge and logo 10.
		var biblio = Level1 (259);
		Click (Eggs ("fire") [0]);
		Assert.Same (biblio.fireballs [1], CurrentSpell (biblio));
		Assert.True (biblio.logoList [1].active);
		Click (Eggs ("wind") [0]);
		Assert.Same (biblio.blazingfire [1], CurrentSpell (biblio));
		Assert.True (biblio.logoList [6].active);
		Click (Eggs ("wind") [0]);
		Assert.Same (biblio.miss, CurrentSpell (biblio));
		Assert.Equal (1, biblio.charge);
		Assert.True (biblio.logoList [10].active);
		Host.Frame ();
		// After one frame, the objects tagged Eggs are the recap markers, one red and then two
		// green, in the order asserted.
		Assert.Equal (new [] { "recap red(Clone)", "recap green(Clone)", "recap green(Clone)" }, GameObject.FindGameObjectsWithTag ("Eggs").Select (g => g.name));

		// The fire click in this reload must not carry over: after a fresh load, a lone wind egg
		// picks winds[1] and logo 2, not blazingfire.
		Level1 (259);
		Click (Eggs ("fire") [0]);
		biblio = Level1 (259);
		Click (Eggs ("wind") [0]);
		Assert.Same (biblio.winds [1], CurrentSpell (biblio));
		Assert.True (biblio.logoList [2].active);
	}

	[Fact]
	public void ClicksInTheZoneCastTheSpell ()
	{
		var biblio = Level1 (259);
		Click (Eggs ("wind") [0]);
		Click (Eggs ("wind") [0]);
		// Two wind eggs make a wind spell at spawnStart's x and the pointer's y of 3. Casting it
		// leaves one charge and turns blockEggs on; the second cast at (2, 0) turns blockEggs off
		// and empties paidColors.
		Point (2, 3);
		var wind = Named ("wind 2(Clone)").transform.position;
		Assert.Equal (biblio.spawnStart.position.x, wind.x);
		Assert.Equal (3, wind.y, 3);
		Assert.Equal (1, biblio.charge);
		Assert.True (biblio.blockEggs.active);
		Point (2, 0);
		Assert.False (biblio.blockEggs.active);
		Assert.Empty (biblio.paidColors);

		biblio = Level1 (259);
		foreach (var egg in Eggs ())
			Click (egg);
		// Clicking all five eggs gives thunder, which appears at centerPos and not at the pointer
		// (-3, 0).
		Point (-3, 0);
		Assert.Equal (biblio.centerPos.position, Named ("thunder(Clone)").transform.position);

		biblio = Level1 (1);
		Click (Eggs ("earth") [0]);
		// Three seconds lets a foe walk in. Clicking on the foe produces nO at its x instead of a
		// wall and keeps the charge at 1; a click at (0, 4) then builds the wall at y 4 and spends
		// the charge.
		Host.Run (3);
		var foe = Foes () [0].transform.position;
		Point (foe.x, foe.y);
		Assert.Equal (foe.x, Named ("nO(Clone)").transform.position.x, 3);
		Assert.Null (Named ("wall 1(Clone)"));
		Assert.Equal (1, biblio.charge);
		Point (0, 4);
		Assert.Equal (4, Named ("wall 1(Clone)").transform.position.y, 3);
		Assert.Equal (0, biblio.charge);
	}

	[Fact]
	public void ChargeIconsShowTheChargesLeft ()
	{
		var biblio = Level1 (259);
		foreach (var egg in Eggs ("wind"))
			Click (egg);
		// Three wind eggs give three charges, and each cast moves the icon down one step: charges
		// 3, 2, 1, then none.
		for (var left = 3; left > 0; left--) {
			Assert.Equal (new [] { "charges " + left }, Host.Shown.Select (g => g.name).Where (n => n.StartsWith ("charges ")));
			Point (0, 1);
		}
		Assert.DoesNotContain (Host.Shown, g => g.name.StartsWith ("charges "));
	}

	[Fact]
	public void SpellsHurtPushAndBurnTheFoesTheyTouch ()
	{
		Load ("level1");
		var biblio = Find<Biblio> ();
		var foes = Find<Poper> ().enemies;
		// Spawn puts every object at z 5. The foe sits 3 units right of the fireball, and within
		// 0.5 s the hit leaves it at 1 life and removes the fireball; the == null check sees that
		// removal, because the variable still holds the object.
		var foe = Spawn (foes [0], 0, 1).GetComponent<Foe> ();
		var fireball = Spawn (biblio.fireballs [1], -3, 1);
		Host.Run (0.5f);
		Assert.Equal (1, foe.life);
		Assert.True (fireball == null);

		var badass = Spawn (foes [1], 0, -1.5f).GetComponent<Foe> ();
		Spawn (biblio.winds [1], -3, 1);
		Spawn (biblio.winds [1], -3, -1.5f);
		Host.Run (0.5f);
		Assert.Equal (FoeState.Push, foe.state);
		// Both foes take a wind hit, but only the first goes into Push; the one from enemies[1]
		// keeps walking.
		Assert.Equal (FoeState.Walk, badass.state);

		// The fire is placed 0.9 units behind the foe and burns in ticks about a second apart:
		// life is 6 at 0.9 s, 5 at 1.1 s, still 5 at 2.0 s and 4 at 2.2 s.
		Spawn (biblio.blazingfire [1], badass.transform.position.x - 0.9f, -1.5f);
		Host.Run (0.9f);
		Assert.Equal (6, badass.life);
		Host.Run (0.2f);
		Assert.Equal (5, badass.life);
		Host.Run (0.9f);
		Assert.Equal (5, badass.life);
		Host.Run (0.2f);
		Assert.Equal (4, badass.life);
	}

	[Fact]
	public void FoesWalkStopAtWallsAndDieForPoints ()
	{
		Load ("level1");
		var foe = Spawn (Find<Poper> ().enemies [0], 0, 1).GetComponent<Foe> ();
		Spawn (Find<Biblio> ().walls [1], -3, 1);
		// The foe walks left at about one unit per second (x near -1 after 1 s), stops at the wall
		// at -3, then walks on within another second, ending left of where it stopped.
		Host.Run (1);
		Assert.Equal (-1, foe.transform.position.x, 1);
		Host.Run (1.5f);
		Assert.Equal (FoeState.Stop, foe.state);
		var stopped = foe.transform.position.x;
		Host.Run (1);
		Assert.Equal (FoeState.Walk, foe.state);
		Assert.True (foe.transform.position.x < stopped);

		// Stun comes first, so the later slow does not replace it. Damage equal to the remaining
		// life kills the foe within one frame, leaves a boom and adds 10 points.
		foe.EnterStun (1);
		foe.EnterSlow (2);
		Assert.Equal (FoeState.Stun, foe.state);
		foe.Damage (foe.life);
		Host.Frame ();
		Assert.True (foe == null);
		Assert.NotNull (Named ("boom(Clone)"));
		Assert.Equal (10, ScoreManager.score);
	}

	[Fact]
	public void TheScoreLabelCountsTheKills ()
	{
		Load ("level1");
		// One fireball left this foe at 1 life, so two are placed to kill it within the second.
		Spawn (Find<Poper> ().enemies [0], 0, 1);
		Spawn (Find<Biblio> ().fireballs [1], -3, 1);
		Spawn (Find<Biblio> ().fireballs [1], -4, 1);
		Host.Run (1);
		Assert.Contains ("label Score: 10", Host.Show ());
	}

	[Fact]
	public void FoesHurtTheBaseUntilItFalls ()
	{
		Load ("level1");
		var bastion = Find<HitSecond> ();
		var foes = Find<Poper> ().enemies;
		// A foe at -5.8 reaches the base and strikes about once a second: life is 10 at 0.9 s and
		// 9 at 1.1 s. A kami at -6 takes 2 more life in one frame and is destroyed.
		Spawn (foes [0], -5.8f, 1);
		Host.Run (0.9f);
		Assert.Equal (10, bastion.life);
		Host.Run (0.2f);
		Assert.Equal (9, bastion.life);
		var kami = Spawn (foes [2], -6, 1);
		Host.Frame ();
		Assert.Equal (7, bastion.life);
		Assert.True (kami == null);
		// Kamis are spawned until life is at most half of maxLife, then a quarter. After each
		// stage exactly one of the staites objects shows, stage 1's and then stage 2's. These
		// loops never end if the base stops taking damage.
		for (var stage = 1; stage < 3; stage++) {
			while (bastion.life > bastion.maxLife / (2 * stage)) {
				Spawn (foes [2], -6, 1);
				Host.Frame ();
			}
			Assert.Equal (new [] { false, stage == 1, stage == 2 }, bastion.staites.Select (s => s.activeSelf));
		}
		while (Application.loadedLevelName == "level1") {
			Spawn (foes [2], -6, 1);
			Host.Frame ();
		}
		Assert.Equal ("menu", Application.loadedLevelName);
	}

	[Fact]
	public void WavesComeUntilTheTimerEndsAndTheLevelIsWon ()
	{
		// Scene1 starts at 0 so that the win must set it. One foe is present after 1.1 s and two
		// after 4.1 s, and the peak count over the whole timer equals limitMob.
		PlayerPrefs.SetInt ("Scene1", 0);
		Load ("level1");
		var waves = Find<NumberCharge> ();
		Host.Run (1.1f);
		Assert.Single (Foes ());
		Host.Run (3);
		Assert.Equal (2, Foes ().Length);
		var most = 0;
		while (waves.timer > 0) {
			Host.Frame ();
			most = Math.Max (most, Foes ().Length);
		}
		Assert.Equal (waves.limitMob, most);
		Host.Frame ();
		// When the timer ends the level is not yet won while foes remain; killing them all with
		// 100 damage sets Scene1 to 1 and loads win.
		Assert.Equal ("level1", Application.loadedLevelName);
		foreach (var foe in Foes ())
			foe.GetComponent<Foe> ().Damage (100);
		Host.Run (0.04f);
		Assert.Equal (1, PlayerPrefs.GetInt ("Scene1"));
		Assert.Equal ("win", Application.loadedLevelName);
	}

	[Fact]
	public void TheGeneratorSpawnsOnlyFromSlotsThatAreOn ()
	{
		Load ("level2");
		var generator = Find<GeneratorManager> ();
		// With every slot on, 3.06 s gives one charge and a foe on the generator's row. With every
		// slot off, another 3.1 s leaves the charge at 1.
		Array.Fill (generator.pop, true);
		Host.Run (3.06f);
		Assert.Equal (1, generator.charge);
		Assert.Contains (Foes (), g => g.transform.position.y == generator.transform.position.y);
		Array.Fill (generator.pop, false);
		Host.Run (3.1f);
		Assert.Equal (1, generator.charge);
	}

	[Fact]
	public void PauseStopsTheGameUntilPlayOrHome ()
	{
		Load ("level1");
		Host.Frame ();
		var spell = Spawn (Find<Biblio> ().winds [1], -3, 1);
		Host.Frame ();
		var pause = Find<GamePause> ();
		// Pausing freezes the spell, which moves no further over 0.2 s, sets timeScale to 0 and
		// swaps the in-game buttons for the pause menu.
		Click (pause.gameObject);
		var x = spell.transform.position.x;
		Host.Run (0.2f);
		Assert.Equal (x, spell.transform.position.x);
		Assert.Equal (0, Time.timeScale);
		Assert.False (pause.trigger.activeSelf || pause.gameObject.active || pause.soundMute.active || spell.audio.isPlaying);
		Assert.True (pause.block.active && pause.fond.active && pause.play.active && pause.home.active && pause.sound.active);

		// Sound pressed during the pause stays muted after play: the next pause shows soundMute
		// instead of sound.
		Click (pause.sound);
		Click (pause.play);
		Assert.Equal (1, Time.timeScale);
		Assert.True (pause.trigger.activeSelf && pause.gameObject.active && spell.audio.isPlaying);
		Assert.False (pause.block.active || pause.fond.active || pause.play.active);

		Click (pause.gameObject);
		Assert.True (pause.soundMute.active);
		Assert.False (pause.sound.active);
		Click (pause.home);
		Assert.Equal ("menu", Application.loadedLevelName);
	}

	[Fact]
	public void TheZoneFollowsThePointerAndClicksOutsideAreRefused ()
	{
		var biblio = Level1 (259);
		// With click false the pointer only moves. World (0, 1) lies inside the zone and sets both
		// flags; (-6.5, -3) lies outside and clears them.
		Point (0, 1, false);
		Assert.True (EnterZone.on && MouseEnter.on);
		Point (-6.5f, -3, false);
		Assert.False (EnterZone.on || MouseEnter.on);
		Click (Eggs ("fire") [0]);
		Host.Run (0.6f);
		// A cast outside the zone shows nO at the pointer, makes no spell and keeps the charge.
		Point (-6.5f, -3);
		Assert.Equal (-6.5f, Named ("nO(Clone)").transform.position.x, 3);
		Assert.Empty (GameObject.FindGameObjectsWithTag ("spells"));
		Assert.Equal (1, biblio.charge);
	}

	[Fact]
	public void ThunderStrikesSegmentBySegment ()
	{
		Load ("level1");
		var thunder = Spawn (Find<Biblio> ().thunder, 0.5f, 1);
		var bolts = thunder.GetComponent<Thunder> ().thunder;
		// Segments light one after another: the first at the first frame, the second after 0.1 s,
		// the first is gone by about 0.5 s, and the whole thunder lasts past 2.0 s but not 2.5 s.
		Host.Frame ();
		Assert.Equal (new [] { true, false }, bolts.Take (2).Select (b => b.active));
		Host.Run (0.1f);
		Assert.Equal (new [] { true, true, false }, bolts.Take (3).Select (b => b.active));
		Host.Run (0.4f);
		Assert.True (bolts [0] == null);
		Assert.True (bolts [1].active);
		Host.Run (1.5f);
		Assert.False (thunder == null);
		Host.Run (0.5f);
		Assert.True (thunder == null);
	}

	[Fact]
	public void TheEdgesRemoveFoesAndSpells ()
	{
		Load ("level1");
		var foes = Find<Poper> ().enemies;
		var foe = Spawn (foes [0], -8.5f, 1);
		var badass = Spawn (foes [1], -8.5f, -1);
		var spell = Spawn (Find<Biblio> ().fireballs [1], 8.5f, 0);
		// A foe pushed at x 8 ends back in Walk instead of being removed, and the badass at -8.5
		// survives, while the foe at -8.5, the spell at 8.5 and a bare object tagged Foe are all
		// removed in one frame.
		var pushed = Spawn (foes [0], 8, 3).GetComponent<Foe> ();
		pushed.EnterPush (5);
		var marked = new GameObject ("marked") { tag = "Foe" };
		Host.Frame ();
		Assert.True (foe == null && spell == null && marked == null);
		Assert.False (badass == null);
		Assert.Equal (FoeState.Walk, pushed.state);
	}

	[Fact]
	public void OpeningThePauseMenuHidesTheSpellLogo ()
	{
		var biblio = Level1 (259);
		Click (Eggs ("fire") [0]);
		Assert.True (biblio.logoList [1].active);
		Click (Find<GamePause> ().gameObject);
		Assert.False (biblio.logoList [1].active);
	}

	[Fact]
	public void ThePauseButtonStandsAtItsViewportPlace ()
	{
		Load ("level1");
		Host.Frame ();
		// Host.Show reports pixel positions in the space Point uses, where world (0, 0) is pixel
		// (400, 300).
		Assert.Contains ("pause at 760,558", Host.Show ());
	}

	[Fact]
	public void TheGuiTextureShowsItsTexture ()
	{
		Load ("level1");
		Host.Frame ();
		var gui = Find<GuiTest> ();
		Assert.Same (gui.someTexture, gui.guiTexture.texture);
	}

	[Fact]
	public void TheSpellManagerMakesTwoCopies ()
	{
		Load ("level1");
		Host.Frame ();
		Assert.Equal (2, Find<SpellManager> ().spells.Count);
		Assert.Equal (2, Host.Shown.Count (g => g.name == "spark(Clone)"));
	}

	[Fact]
	public void AFoeWalkingIntoAWallLogsTheImpact ()
	{
		// Console output is captured so that the impact message can be found; the foe at 0.5 meets
		// the wall at -1 within a second.
		var log = new StringWriter ();
		Console.SetOut (log);
		Load ("level1");
		Spawn (Find<Biblio> ().walls [1], -1, 1);
		Spawn (Find<Poper> ().enemies [0], 0.5f, 1);
		Host.Run (1);
		Assert.Contains ("couco", log.ToString ());
	}
}
