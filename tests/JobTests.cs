/*
 * Checks the game scripts by building the example's Level in the stubbed engine and driving it
 * with 0.1 s frames and contacts, then asserting positions, counters, icons and scene names. Every
 * test starts from the constructor: LoadLevel("scene1") empties the scene, touch and tilt are
 * reset, Console output goes into a StringWriter so the stub's "sound" lines can be searched, and
 * a fresh Level is built. Engine, Input, Time and Application are static, so the assembly
 * attribute keeps the tests from running in parallel. LoadLevel does not reset Time.timeScale or
 * Screen.sleepTimeout, so those carry from one test to the next.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Level;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job of shared/JOBS.md, then the rules they rest on, on the example's Level.
public class JobTests
{
	/// <summary>
	/// AudioSource.PlayOneShot writes "sound &lt;clip&gt;, volume &lt;scale&gt;" to the console, so
	/// a played clip can be checked with Contains on this text.
	/// </summary>
	readonly StringWriter sounds = new StringWriter();
	readonly Level l;

	public JobTests()
	{
		Application.LoadLevel("scene1");
		Input.touchCount = 0;
		Input.acceleration = new Vector3();
		Console.SetOut(sounds);
		l = new Level();
	}

	/// <summary>
	/// Each coordinate is compared after rounding to two decimals.
	/// </summary>
	static void AssertAt(float x, float y, float z, Vector3 p)
	{
		Assert.Equal(x, p.x, 2);
		Assert.Equal(y, p.y, 2);
		Assert.Equal(z, p.z, 2);
	}

	/// <summary>
	/// A run has ended when gm is -1, the volume is 0 and the music source is paused.
	/// </summary>
	static void AssertRunEnded(scriptMove move)
	{
		Assert.Equal(-1, move.gm);
		Assert.Equal(0, move.myVolume);
		Assert.False(move.voice.isPlaying);
	}

	[Fact]
	public void AiCarFollowsWaypointsInOrderAndStartsAgain()
	{
		Follower f = l.ai.components.OfType<Follower>().Single();
		Frames(1);
		// After one frame, Start has filled waypoint with the spawnPoints children in their order.
		Assert.Equal(f.spawnPoints.Cast<Transform>(), f.waypoint);
		Assert.Equal(1f / 12, Vector3.Distance(new Vector3(-10, 0, 0), l.ai.transform.position), 4);
		int next = 0;
		// The loop counts the waypoints reached within 1 unit, in order; 11 means all ten and then
		// the first again, within 100 s.
		for (int i = 0; i < 1000 && next < 11; i++)
		{
			Frames(1);
			if (Vector3.Distance(f.waypoint[next % 10].position, l.ai.transform.position) <= 1)
				next++;
		}
		Assert.Equal(11, next);
	}

	[Fact]
	public void AiCarWrapsAfterTheLastOfFewerThanTenWaypoints()
	{
		Follower f = l.ai.components.OfType<Follower>().Single();
		// The stub's SetParent does not remove these three from spawnPoints, so they stay there
		// too.
		Transform three = new GameObject("three").transform;
		foreach (Transform point in f.spawnPoints.Cast<Transform>().Take(3))
			point.SetParent(three);
		f.spawnPoints = three;
		Frames(300);
		Assert.Equal(three.Cast<Transform>(), f.waypoint);
	}

	[Fact]
	public void TrafficDrivesAtItsOwnSpeedAndAxis()
	{
		// After 1 s: traffic goes from z 0 to 3 (3 units/s), traffic1 from z 0 to 2.5, and
		// traffic2 along x from 0 to 3.
		Frames(10);
		AssertAt(3, 0, 3, l.traffic.transform.position);
		AssertAt(6, 0, 2.5f, l.traffic1.transform.position);
		AssertAt(3, 0, 40, l.traffic2.transform.position);
	}

	[Fact]
	public void TrafficCarAtTheBridgeComesBack12UnitsBack()
	{
		Engine.Contact(l.bridgeCar, l.bridge, true);
		Assert.DoesNotContain(l.bridgeCar, Engine.objects);
		// The copy is 12 units back along x: 19 - 12 = 7.
		AssertAt(7, 0, 60, Last("car-van").transform.position);
	}

	[Fact]
	public void BombMovesAheadForEachPlayerCar()
	{
		// Each player car name, touching the newest bomb, swaps it for a single bomb 300 further:
		// 20 + 3 × 300 = 920.
		foreach (string name in new[] { "car-coupe-blue", "car-coupe-blue 1", "car-coupe-blue 2" })
		{
			l.car.name = name;
			Engine.Contact(l.car, Last("ANGR_Bomb"), true);
		}
		Assert.Single(Engine.objects, o => o.name == "ANGR_Bomb");
		AssertAt(0, 0, 920, Last("ANGR_Bomb").transform.position);
	}

	[Fact]
	public void GoldSpinsOrbitsAndComesBack5SecondsAfterPickup()
	{
		Frames(10);
		// From (2, 0, 10) around the centre (0, 0, 10), a turn of 150° gives (-1.732, 0, 9), and
		// the coin's up axis is flipped.
		AssertAt(-1.732f, 0, 9, l.gold.transform.position);
		AssertAt(0, -1, 0, l.gold.transform.rotation * Vector3.up);
		Engine.Contact(l.car, l.gold, true);
		// The coin stays hidden for 49 frames and is back on the 50th, which is 5 s after pickup.
		Frames(49);
		Assert.False(l.gold.activeSelf);
		Frames(1);
		Assert.True(l.gold.activeSelf);
	}

	[Fact]
	public void OtherObjectsLeaveBombAndGoldAlone()
	{
		Engine.Contact(l.traffic, l.bomb, true);
		Engine.Contact(l.traffic, l.gold, true);
		Assert.Single(Engine.objects, o => o.name == "ANGR_Bomb");
		Assert.Contains(l.bomb, Engine.objects);
		Assert.True(l.gold.activeSelf);
	}

	[Fact]
	public void MarkerSpawnsInsOnTriggerAndOnCollision()
	{
		Engine.Contact(l.car, l.marker, true);
		Engine.Contact(l.car, l.marker, false);
		// The template road is inactive, so only the active copies are counted: one from the
		// trigger and one from the collision.
		var copies = Engine.objects.Where(o => o.name == "road" && o.activeSelf).ToList();
		Assert.Equal(2, copies.Count);
		copies.ForEach(c => AssertAt(0, 0.1f, 30, c.transform.position));
	}

	[Fact]
	public void VioletHatchbackSpawnsIns50Ahead()
	{
		Engine.Contact(l.car, l.spawner, true);
		// The player car at the spawner copies nothing; the only road is still the template.
		Assert.Single(Engine.objects, o => o.name == "road");
		Engine.Contact(l.violet, l.spawner, true);
		AssertAt(-5, -0.235f, 100, Last("road").transform.position);
	}

	[Fact]
	public void EscapeInTheMenuQuits()
	{
		Application.LoadLevel("sceneMain");
		Menu();
		Input.keysDown.Add(KeyCode.Escape);
		Frames(1);
		Assert.True(Application.hasQuit);
	}

	[Fact]
	public void CarDrivesAtSixUnitsASecondAndSteersByTilt()
	{
		Time.timeScale = 0;
		Screen.sleepTimeout = 0;
		// The first frame's deltaTime is 0.1 × 0 = 0 because scriptMove resets timeScale to 1 only
		// in Start, so the car covers 10 × 0.6 = 6 units.
		Frames(11);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(-1, Screen.sleepTimeout);
		Assert.False(l.move.treasure.gameObject.activeSelf);
		AssertAt(0, 0, 6, l.car.transform.position);
		Input.acceleration = new Vector3(0.5f, 0, 0);
		Frames(10);
		// Tilting bends the path: about 6 units travelled, ending at x 1.964.
		AssertAt(1.964f, 0, 11.856f, l.car.transform.position);
	}

	[Fact]
	public void TouchBrakesByOneAFrameAndReleaseRecovers()
	{
		Input.touchCount = 1;
		Frames(3);
		AssertAt(0, 0, 0, l.car.transform.position);
		Input.touchCount = 0;
		Frames(1);
		AssertAt(0, 0, 0.04f, l.car.transform.position);
		Frames(15);
		float z = l.car.transform.position.z;
		Frames(1);
		// 16 frames after releasing the touch, the car is back to 0.6 units a frame.
		Assert.Equal(0.6, l.car.transform.position.z - z, 3);
	}

	[Fact]
	public void GoldAndTreasureAddToTheCountAndTheChestShowsAt200()
	{
		// 198 + 1 coin = 199. The next coin reaches 200, which shows the chest and plays mySound.
		// Touching the chest then adds 100.
		l.move.altin_artir = 198;
		Engine.Contact(l.car, l.gold, true);
		Frames(1);
		Assert.Equal("199", l.move.altin_text.text);
		Assert.False(l.move.treasure.gameObject.activeSelf);
		Engine.Contact(l.car, l.gold, true);
		Frames(1);
		Assert.True(l.move.treasure.gameObject.activeSelf);
		Assert.Contains("sound mySound, volume 3", sounds.ToString());
		Engine.Contact(l.car, l.move.treasure.gameObject, true);
		Assert.Equal("300", l.move.altin_text.text);
	}

	[Fact]
	public void ThreeBombsHideTheIconsAndEndTheRun()
	{
		// 30 gold lets the car survive the first bombs. Each bomb hides img3, then img2, then
		// img1, and sets speed to -0.1 (0 on the last). Speed is back at 2 after four frames, and
		// the gold reaches 0.
		l.move.altin_artir = 30;
		foreach (Image icon in new[] { l.move.img3, l.move.img2, l.move.img1 })
		{
			Assert.Equal(1, l.move.gm);
			Engine.Contact(l.car, l.bomb, true);
			Assert.False(icon.gameObject.activeSelf);
			Assert.Equal(icon == l.move.img1 ? 0 : -0.1f, l.move.speed);
			Frames(4);
			Assert.Equal(2, l.move.speed);
		}
		Assert.Equal("0", l.move.altin_text.text);
		Assert.Contains("sound bombSound, volume 3", sounds.ToString());
		AssertRunEnded(l.move);
	}

	[Fact]
	public void GoldBelowZeroEndsTheRun()
	{
		// With no gold, a single bomb ends the run.
		Engine.Contact(l.car, l.bomb, true);
		AssertRunEnded(l.move);
	}

	[Fact]
	public void CrashesEndTheRun()
	{
		foreach (var (name, speed, clip) in new[] { ("Cube_GameObjectMontain", 0f, "aaa"), ("Cube_CARS_CASH", -0.1f, "carHit") })
		{
			// Each crash gets a fresh Level in the same scene, and Last picks that Level's
			// obstacle.
			scriptMove move = new Level().move;
			Engine.Contact(move.gameObject, Last(name), false);
			Assert.Equal(speed, move.speed);
			Assert.Contains("sound " + clip + ", volume 3", sounds.ToString());
			AssertRunEnded(move);
		}
	}

	[Fact]
	public void InGameButtonsAndEscapeLoadScenes()
	{
		// In scene1 and in scene2, ButtonRestart reloads the scene, which empties it.
		l.move.ButtonRestart();
		Assert.Empty(Engine.objects);
		Application.LoadLevel("scene2");
		new Level().move.ButtonRestart();
		Assert.Empty(Engine.objects);
		Assert.Equal("scene2", Application.loadedLevelName);
		new Level().move.ButtonMain();
		Assert.Equal("sceneMain", Application.loadedLevelName);
		Application.LoadLevel("scene1");
		new Level();
		Input.keysDown.Add(KeyCode.Escape);
		Frames(1);
		Assert.Equal("sceneMain", Application.loadedLevelName);
	}

	[Fact]
	public void ButtonRestartElsewhereLoadsNothing()
	{
		// With a scene name that is not a play scene, ButtonRestart loads nothing.
		Application.loadedLevelName = "asd";
		l.move.ButtonRestart();
		Assert.NotEmpty(Engine.objects);
	}

	[Fact]
	public void MenuButtonsLoadTheCarScenes()
	{
		scriptRestart menu = Menu();
		// Car2 and Car3 load "asd 1" and "asd 2"; Car1 and RestartGame load "asd".
		menu.Car2();
		Assert.Equal("asd 1", Application.loadedLevelName);
		menu.RestartGame();
		Assert.Equal("asd", Application.loadedLevelName);
		menu.Car3();
		Assert.Equal("asd 2", Application.loadedLevelName);
		menu.Car1();
		Assert.Equal("asd", Application.loadedLevelName);
	}
}
