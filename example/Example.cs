// Starts the program: the editor's part (the scenes' objects, with the Inspector's values) and the engine's
// (frames, contacts) on the stand-in in stubs/, for one short run.
using System;
using UnityEngine;
using UnityEngine.UI;
using static Level;

/// <summary>
/// Builds the game scene in code; each field keeps an object that the example and the tests touch
/// or check.
/// </summary>
public class Level
{
	public GameObject car, gold, bomb, traffic, traffic1, traffic2, bridgeCar, bridge, marker, spawner, violet, mountain, cash, ai;
	public scriptMove move;

	/// <summary>
	/// Every object made here gets a Collider, which Engine.Contact hands to the other side's
	/// OnTriggerEnter.
	/// </summary>
	static GameObject Make(string name, float x, float z)
	{
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, 0, z);
		o.AddComponent<Collider>();
		return o;
	}

	/// <summary>
	/// Each frame is 0.1 s at a time scale of 1, so 10 frames make one second.
	/// </summary>
	public static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Engine.Frame(0.1f);
	}

	/// <summary>
	/// Copies from Instantiate join the end of Engine.objects, so this finds the newest object with
	/// that name, or null if there is none.
	/// </summary>
	public static GameObject Last(string name)
	{
		return Engine.objects.FindLast(o => o.name == name);
	}

	/// <summary>
	/// Puts both menu scripts on one Canvas and returns scriptRestart, whose buttons load the
	/// scenes.
	/// </summary>
	public static scriptRestart Menu()
	{
		GameObject canvas = new GameObject("Canvas");
		canvas.AddComponent<scriptCikis>();
		return canvas.AddComponent<scriptRestart>();
	}

	public Level()
	{
		GameObject road = Make("road", 0, 0);
		// The road is only the template that scriptInstantiate and scriptInstantiate1 copy. Kept
		// inactive, it gets no frames, while the stub's copies come out active.
		road.SetActive(false);
		car = Make("car-coupe-blue", 0, 0);
		car.AddComponent<scriptInstantiate>().ins = road;
		move = car.AddComponent<scriptMove>();
		move.altin_text = new GameObject("altin_text").AddComponent<Text>();
		move.altin_text.text = "0";
		move.img1 = new GameObject("img1").AddComponent<Image>();
		move.img2 = new GameObject("img2").AddComponent<Image>();
		move.img3 = new GameObject("img3").AddComponent<Image>();
		move.treasure = Make("Treasure_Chest_Box", 0, 90).transform;
		// Each public AudioClip field of scriptMove gets a clip named after the field, so
		// PlayOneShot prints that name. Each AudioSource field gets its own source on the car.
		foreach (var f in typeof(scriptMove).GetFields())
			if (f.FieldType == typeof(AudioClip))
				f.SetValue(move, new AudioClip { name = f.Name });
			else if (f.FieldType == typeof(AudioSource))
				f.SetValue(move, car.AddComponent<AudioSource>());
		gold = Make("sphere_altin", 2, 10);
		gold.AddComponent<scriptGold>().target = Make("goldCenter", 0, 10).transform;
		bomb = Make("ANGR_Bomb", 0, 20);
		bomb.AddComponent<bombDestroy>();
		traffic = Make("car-sedan", 3, 0);
		traffic.AddComponent<otherCarsMove>();
		traffic1 = Make("car-sedan 1", 6, 0);
		traffic1.AddComponent<otherCarsMove1>();
		traffic2 = Make("car-sedan 2", 0, 40);
		traffic2.AddComponent<otherCarsMove2>();
		bridge = Make("GameObject_BRIDGE", 20, 60);
		bridgeCar = Make("car-van", 19, 60);
		bridgeCar.AddComponent<otherCarIns>();
		marker = Make("GameObjectInstantiate", 0, 30);
		spawner = Make("spawner", -5, 50);
		spawner.AddComponent<scriptInstantiate1>().ins = road;
		violet = Make("Cube_car-hatchback-violet", -5, 50);
		mountain = Make("Cube_GameObjectMontain", 0, 80);
		cash = Make("Cube_CARS_CASH", 3, 70);
		ai = Make("car-ai", -10, 0);
		Transform points = new GameObject("spawnPoints").transform;
		// Ten waypoints, at 0.1π, 0.3π … 1.9π, lie on a circle of radius 6 around (-10, 0, 6). The
		// circle passes through the AI car's start, and the first point is near (-8.15, 0, 0.29).
		for (double a = 0.1 * Math.PI; a < 2 * Math.PI; a += 0.2 * Math.PI)
		{
			Transform point = new GameObject("waypoint").transform;
			point.position = new Vector3(-10 + 6 * (float)Math.Sin(a), 0, 6 - 6 * (float)Math.Cos(a));
			point.SetParent(points);
		}
		ai.AddComponent<Follower>().spawnPoints = points;
	}
}

public static class Example
{
	static void Main()
	{
		Application.LoadLevel("sceneMain");
		// Car1 loads the car scene, which empties the objects, so the menu canvas is gone before
		// the Level is built.
		Menu().Car1();
		Level l = new Level();
		// Prints the car's position, the gold text, the three icons' active states and gm.
		Action<string> show = step => Console.WriteLine(step + ": car " + l.car.transform.position + ", gold " + l.move.altin_text.text + ", icons "
			+ l.move.img1.gameObject.activeSelf + l.move.img2.gameObject.activeSelf + l.move.img3.gameObject.activeSelf + ", gm " + l.move.gm);
		show("Car1 in the menu: scene " + Application.loadedLevelName);
		Frames(10);
		show("1 s: chest " + l.move.treasure.gameObject.activeSelf + ", coin " + l.gold.transform.position + ", AI car " + l.ai.transform.position
			+ ", traffic " + l.traffic.transform.position + l.traffic1.transform.position + l.traffic2.transform.position);
		Input.acceleration = new Vector3(0.5f, 0, 0);
		Frames(10);
		show("1 s of tilt 0.5");
		// Tilt goes back to level before the touch, so only the brake acts.
		Input.acceleration = new Vector3();
		Input.touchCount = 1;
		Frames(3);
		show("3 frames of touch");
		Input.touchCount = 0;
		Frames(15);
		show("1.5 s later");
		// Taking the coin hides it; per the tests it returns 50 frames (5 s) later.
		Engine.Contact(l.car, l.gold, true);
		show("coin taken, active " + l.gold.activeSelf);
		Frames(50);
		show("5 s later, coin active " + l.gold.activeSelf);
		// The car's scriptInstantiate copies the road on touching the marker, at (0, 0.1, 30) per
		// the tests.
		Engine.Contact(l.car, l.marker, true);
		show("marker: a road at " + Last("road").transform.position);
		// The spawner's scriptInstantiate1 copies the road 50 ahead of itself, at z 100, when the
		// violet hatchback arrives.
		Engine.Contact(l.violet, l.spawner, true);
		show("violet hatchback at the spawner: a road at " + Last("road").transform.position);
		// The van's otherCarIns swaps the van for a copy 12 units back, at x 7.
		Engine.Contact(l.bridgeCar, l.bridge, true);
		show("van at the bridge: now at " + Last("car-van").transform.position);
		Engine.Contact(l.car, l.bomb, true);
		show("bomb: now at " + Last("ANGR_Bomb").transform.position + ", music " + l.move.voice.isPlaying);
		Engine.Contact(l.car, l.mountain, false);
		show("mountain");
		// keysDown is emptied at the end of each frame, so Escape is added again for each frame
		// that should see it. In the car scene, Escape loads sceneMain.
		Input.keysDown.Add(KeyCode.Escape);
		Frames(1);
		// Loading sceneMain emptied the scene, so a new menu canvas is needed for the next Escape,
		// which quits.
		Menu();
		Console.WriteLine("Escape: scene " + Application.loadedLevelName);
		Input.keysDown.Add(KeyCode.Escape);
		Frames(1);
		Console.WriteLine("Escape: quit " + Application.hasQuit);
	}
}
