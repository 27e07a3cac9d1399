// Stand-in for the Unity engine, which cannot be had here: the members that the scripts call, and the
// engine's own part (Engine: the scene, its frames and contacts) that the example and the tests drive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
	public string name;

	// Copies the original's components and their public fields; the copy starts on the next frame.
	public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
	{
		// The copy keeps the original's name, where Unity adds "(Clone)". It also starts active
		// even from an inactive original, where Unity copies the inactive state.
		GameObject copy = new GameObject(original.name);
		copy.transform.position = position;
		copy.transform.rotation = rotation;
		foreach (Component c in original.components.Where(c => !(c is Transform)))
		{
			Component n = copy.AddComponent(c.GetType());
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				f.SetValue(n, f.GetValue(c));
			n.gameObject = copy;
		}
		return copy;
	}

	/// <summary>
	/// Removes a GameObject from the scene at once and ignores components; Unity destroys at the
	/// end of the frame and can destroy a single component.
	/// </summary>
	public static void Destroy(Object obj) => Engine.objects.Remove(obj as GameObject);
}

public class GameObject : Object
{
	public readonly List<Component> components = new();
	public Transform transform;
	public bool activeSelf = true;

	public GameObject(string name)
	{
		this.name = name;
		transform = AddComponent<Transform>();
		Engine.objects.Add(this);
	}

	public void SetActive(bool value) => activeSelf = value;

	public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

	public Component AddComponent(Type type)
	{
		Component c = (Component)Activator.CreateInstance(type);
		c.gameObject = this;
		components.Add(c);
		return c;
	}
}

public class Component : Object
{
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
}

public class MonoBehaviour : Component
{
	internal bool started;

	public void Invoke(string methodName, float time) => Engine.invokes.Add(Tuple.Create(Engine.time + time, this, methodName));
}

public class Collider : Component { }

public class Collision
{
	public GameObject gameObject;
}

public class AudioClip : Object { }

public class AudioSource : Component
{
	public bool isPlaying = true;

	// The sound device is not rebuilt: the clip and its volume go to the console.
	public void PlayOneShot(AudioClip clip, float volumeScale) => Console.WriteLine("sound " + clip.name + ", volume " + volumeScale);

	public void Pause() => isPlaying = false;
}

public class Transform : Component, IEnumerable
{
	public Vector3 position;
	public Quaternion rotation = Quaternion.identity;
	readonly List<Transform> children = new();

	/// <summary>
	/// The child is not taken out of its old parent's list, unlike Unity, which moves it.
	/// </summary>
	public void SetParent(Transform parent) => parent.children.Add(this);

	public IEnumerator GetEnumerator() => children.GetEnumerator();

	public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));

	public void Translate(Vector3 translation) => position = position + rotation * translation;

	public void Rotate(float xAngle, float yAngle, float zAngle) =>
		rotation = rotation * Quaternion.AngleAxis(yAngle, Vector3.up) * Quaternion.AngleAxis(xAngle, Vector3.right) * Quaternion.AngleAxis(zAngle, Vector3.forward);

	public void RotateAround(Vector3 point, Vector3 axis, float angle)
	{
		Quaternion q = Quaternion.AngleAxis(angle, axis);
		position = point + q * (position - point);
		rotation = q * rotation;
	}
}

public struct Vector3
{
	public float x, y, z;

	public Vector3(float x, float y, float z)
	{
		this.x = x;
		this.y = y;
		this.z = z;
	}

	public static Vector3 forward => new(0, 0, 1);
	public static Vector3 up => new(0, 1, 0);
	public static Vector3 right => new(1, 0, 0);
	public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

	public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
	public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
	public static Vector3 operator /(Vector3 a, float d) => a * (1 / d);

	public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

	public override string ToString() => string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
}

public struct Quaternion
{
	public float x, y, z, w;

	public Quaternion(float x, float y, float z, float w)
	{
		this.x = x;
		this.y = y;
		this.z = z;
		this.w = w;
	}

	public static Quaternion identity => new(0, 0, 0, 1);

	public static Quaternion AngleAxis(float angle, Vector3 axis)
	{
		Vector3 n = axis / axis.magnitude;
		float s = (float)Math.Sin(angle * Math.PI / 360);
		return new(n.x * s, n.y * s, n.z * s, (float)Math.Cos(angle * Math.PI / 360));
	}

	// Turns local z to forward, keeping local x level.
	public static Quaternion LookRotation(Vector3 forward)
	{
		double yaw = Math.Atan2(forward.x, forward.z);
		double pitch = Math.Atan2(-forward.y, Math.Sqrt(forward.x * forward.x + forward.z * forward.z));
		return AngleAxis((float)(yaw * 180 / Math.PI), Vector3.up) * AngleAxis((float)(pitch * 180 / Math.PI), Vector3.right);
	}

	public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
	{
		t = Math.Clamp(t, 0, 1);
		float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
		if (dot < 0)
		{
			dot = -dot;
			b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
		}
		double theta = Math.Acos(Math.Min(dot, 1));
		float wa = 1 - t, wb = t;
		if (theta > 1e-4)
		{
			wa = (float)(Math.Sin((1 - t) * theta) / Math.Sin(theta));
			wb = (float)(Math.Sin(t * theta) / Math.Sin(theta));
		}
		return new(wa * a.x + wb * b.x, wa * a.y + wb * b.y, wa * a.z + wb * b.z, wa * a.w + wb * b.w);
	}

	public static Quaternion operator *(Quaternion a, Quaternion b) => new(
		a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
		a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
		a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
		a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

	public static Vector3 operator *(Quaternion q, Vector3 v)
	{
		Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
		return new(r.x, r.y, r.z);
	}
}

public static class Mathf
{
	public static float MoveTowards(float current, float target, float maxDelta) =>
		Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
}

public static class Time
{
	public static float deltaTime, smoothDeltaTime, timeScale = 1;
}

public enum KeyCode { Escape = 27 }

// touchCount, acceleration and the keys pressed this frame are set by the host.
public static class Input
{
	public static int touchCount;
	public static Vector3 acceleration;
	public static readonly List<KeyCode> keysDown = new();

	public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
}

public static class Application
{
	public static string loadedLevelName = "";
	public static bool hasQuit;

	// There are no scene files here: the scene is emptied, and the host builds the new one.
	public static void LoadLevel(string name)
	{
		// Unity loads the level at the end of the frame; here the scene empties while the calling
		// script still runs.
		loadedLevelName = name;
		Engine.objects.Clear();
		Engine.invokes.Clear();
	}

	// Recorded only; the process goes on.
	public static void Quit() => hasQuit = true;
}

public static class Screen
{
	public static int sleepTimeout;
}

public static class SleepTimeout
{
	public const int NeverSleep = -1;
}

// The engine's part: the objects of the scene, one frame of it, and one contact between two objects.
public static class Engine
{
	public static readonly List<GameObject> objects = new();
	internal static readonly List<Tuple<double, MonoBehaviour, string>> invokes = new();
	internal static double time;

	public static void Frame(float seconds)
	{
		// smoothDeltaTime equals deltaTime here, where Unity smooths it over recent frames.
		Time.deltaTime = Time.smoothDeltaTime = seconds * Time.timeScale;
		time += Time.deltaTime;
		foreach (GameObject go in objects.ToArray())
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
			{
				if (!go.activeSelf || !objects.Contains(go))
					break;
				// Start runs just before this script's first Update, after earlier objects have
				// updated; Unity runs pending Start calls before that frame's Updates.
				if (!b.started)
				{
					b.started = true;
					Call(b, "Start");
				}
				Call(b, "Update");
			}
		foreach (var due in invokes.Where(i => i.Item1 <= time).ToArray())
		{
			invokes.Remove(due);
			Call(due.Item2, due.Item3);
		}
		Input.keysDown.Clear();
	}

	// Each side's scripts get OnTriggerEnter with the other's Collider, or OnCollisionEnter.
	public static void Contact(GameObject a, GameObject b, bool trigger)
	{
		foreach (GameObject[] pair in new[] { new[] { a, b }, new[] { b, a } })
		{
			object other = trigger ? pair[1].components.OfType<Collider>().First() : new Collision { gameObject = pair[1] };
			foreach (MonoBehaviour s in pair[0].components.OfType<MonoBehaviour>().ToArray())
				Call(s, trigger ? "OnTriggerEnter" : "OnCollisionEnter", other);
		}
	}

	static void Call(MonoBehaviour b, string method, params object[] args) =>
		b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, args);
}
