// Starts the program: does the Unity editor's part (the scenes' objects, made in code, with the Inspector's
// values) and the engine's (frames, contacts) on the stand-in in stubs/, and plays one short run.
using System;
using UnityEngine;
using UnityEngine.UI;

public class Level
{
	public GameObject car, gold, bomb, traffic, traffic1, traffic2, bridgeCar, bridge, marker, spawner, violet, mountain, cash, ai;
	public scriptMove move;

	static GameObject Make(string name, float x, float z)
	{
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, 0, z);
		o.AddComponent<Collider>();
		return o;
	}

	public static scriptRestart Menu()
	{
		GameObject canvas = new GameObject("Canvas");
		canvas.AddComponent<scriptCikis>();
		return canvas.AddComponent<scriptRestart>();
	}

	public Level()
	{
		GameObject road = Make("road", 0, 0);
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
		for (int i = 1; i <= 10; i++)
		{
			Transform point = new GameObject("waypoint " + i).transform;
			point.position = new Vector3(-10 + 6 * (float)Math.Sin(i * Math.PI / 5), 0, 6 - 6 * (float)Math.Cos(i * Math.PI / 5));
			point.SetParent(points);
		}
		ai.AddComponent<Follower>().spawnPoints = points;
	}
}

public static class Example
{
	static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Engine.Frame(0.1f);
	}

	static GameObject Last(string name)
	{
		return Engine.objects.FindLast(o => o.name == name);
	}

	static void Main()
	{
		Application.LoadLevel("sceneMain");
		Level.Menu().Car1();
		Console.WriteLine("menu, Car1: scene " + Application.loadedLevelName);
		Level l = new Level();
		Action<string> show = step => Console.WriteLine(step + ": car " + l.car.transform.position + ", gold " + l.move.altin_text.text
			+ ", icons " + l.move.img1.gameObject.activeSelf + " " + l.move.img2.gameObject.activeSelf + " " + l.move.img3.gameObject.activeSelf + ", gm " + l.move.gm);
		Frames(10);
		show("1 s of driving");
		Console.WriteLine("traffic " + l.traffic.transform.position + " " + l.traffic1.transform.position + " " + l.traffic2.transform.position
			+ ", AI car " + l.ai.transform.position + ", gold coin " + l.gold.transform.position + ", chest shown " + l.move.treasure.gameObject.activeSelf);
		Input.acceleration = new Vector3(0.5f, 0, 0);
		Frames(10);
		show("1 s of tilt 0.5");
		Input.acceleration = new Vector3();
		Input.touchCount = 1;
		Frames(3);
		show("3 frames of touch");
		Input.touchCount = 0;
		Frames(15);
		show("1.5 s after the touch");
		Engine.Contact(l.car, l.gold, true);
		show("gold coin taken (active " + l.gold.activeSelf + ")");
		Frames(50);
		Console.WriteLine("5 s later the coin is active: " + l.gold.activeSelf);
		Engine.Contact(l.car, l.marker, true);
		Console.WriteLine("marker touched: road copy at " + Last("road").transform.position);
		Engine.Contact(l.violet, l.spawner, true);
		Console.WriteLine("violet hatchback touched the spawner: road copy at " + Last("road").transform.position);
		Engine.Contact(l.bridgeCar, l.bridge, true);
		Console.WriteLine("van at the bridge: now at " + Last("car-van").transform.position + ", the old one gone: " + !Engine.objects.Contains(l.bridgeCar));
		Engine.Contact(l.car, l.bomb, true);
		show("bomb hit, the bomb now at " + Last("ANGR_Bomb").transform.position + ", music playing " + l.move.voice.isPlaying);
		Engine.Contact(l.car, l.mountain, false);
		show("crashed into the mountain");
		Input.keysDown.Add(KeyCode.Escape);
		Frames(1);
		Console.WriteLine("Escape: scene " + Application.loadedLevelName);
		Level.Menu();
		Input.keysDown.Add(KeyCode.Escape);
		Frames(1);
		Console.WriteLine("Escape in the menu: quit " + Application.hasQuit);
	}
}
