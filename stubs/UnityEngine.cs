// Stand-in for the Unity engine: one scene of objects, its frames run in steps of 0.02 s.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
	public virtual string name { get; set; }

	public static T FindObjectOfType<T>() => GameObject.scene.SelectMany(g => g.components).OfType<T>().FirstOrDefault();

	/// <summary>
	/// Children are not copied, unlike Unity, whose Instantiate clones the whole hierarchy.
	/// </summary>
	public static GameObject Instantiate(GameObject original)
	{
		var copy = new GameObject(original.name + "(Clone)", (Transform)original.transform.MemberwiseClone());
		foreach (var component in original.components.Skip(1))
			copy.Add((Component)component.MemberwiseClone());
		return copy;
	}
}

public class GameObject : Object
{
	public static readonly List<GameObject> scene = new();
	public readonly List<Component> components = new();
	public Transform transform;

	public GameObject(string name, Transform transform = null)
	{
		this.name = name;
		this.transform = Add(transform ?? new Transform());
		scene.Add(this);
	}

	public T Add<T>(T component) where T : Component
	{
		component.gameObject = this;
		components.Add(component);
		return component;
	}

	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

	public static GameObject Find(string name) => scene.FirstOrDefault(g => g.name == name);
}

public class Component : Object
{
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public override string name => gameObject.name;

	public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component
{
	Transform parent;
	public Vector3 position, localScale = new(1, 1, 1);
	public Quaternion rotation;

	// Local is world: the parents here stand at the origin.
	public Vector3 localPosition { get => position; set => position = value; }

	public void SetParent(Transform parent) => this.parent = parent;

	Transform[] children => GameObject.scene.Select(g => g.transform).Where(t => t.parent == this).ToArray();
	public int childCount => children.Length;
	public Transform GetChild(int index) => children[index];
}

public class RectTransform : Transform { }

public class MonoBehaviour : Component
{
	static int step;
	static readonly List<(MonoBehaviour behaviour, string method, int at, int every)> invokes = new();
	static readonly HashSet<MonoBehaviour> started = new();

	public void Invoke(string method, float time) => InvokeRepeating(method, time, 0);

	public void InvokeRepeating(string method, float time, float repeatRate) => invokes.Add((this, method, step + Steps(time), Steps(repeatRate)));

	static int Steps(float seconds) => (int)(seconds * 50 + 0.5f);

	void Call(string method) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);

	/// <summary>
	/// Each step runs Start for new behaviours, then FixedUpdate, due invokes and LateUpdate;
	/// unlike Unity, Update is never called and LateUpdate runs once per 0.02 s step.
	/// </summary>
	public static void Run(float seconds)
	{
		for (int end = step + Steps(seconds); step < end;)
		{
			var behaviours = GameObject.scene.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
			foreach (var b in behaviours.Where(started.Add))
				b.Call("Start");
			behaviours.ForEach(b => b.Call("FixedUpdate"));
			step++;
			foreach (var due in invokes.Where(i => i.at <= step).ToList())
			{
				invokes.Remove(due);
				if (!GameObject.scene.Contains(due.behaviour.gameObject))
					continue;
				if (due.every > 0)
					invokes.Add(due with { at = step + due.every });
				due.behaviour.Call(due.method);
			}
			behaviours.ForEach(b => b.Call("LateUpdate"));
		}
	}
}

public struct Vector3
{
	public float x, y, z;

	public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

	public static Vector3 zero => default;
	public static Vector3 up => new(0, 1, 0);
	public static Vector3 operator *(Vector3 v, float f) => new(v.x * f, v.y * f, v.z * f);
}

public struct Quaternion
{
	public Vector3 eulerAngles;

	public static Quaternion Euler(float x, float y, float z) => new() { eulerAngles = new(x, y, z) };
}

public struct Color { public float a; }

public class AudioClip { public float length; }

public class AudioSource : Component
{
	public AudioClip clip;
	/// <summary>
	/// Here isPlaying stays true until Pause, while in Unity it turns false once a clip ends.
	/// </summary>
	public bool isPlaying;

	public void Play() => isPlaying = true;
	public void Pause() => isPlaying = false;
	public void UnPause() => isPlaying = true;
}

public static class PlayerPrefs
{
	const string file = "PlayerPrefs.txt";
	static readonly Dictionary<string, string> prefs = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new();

	public static int GetInt(string key, int defaultValue) => prefs.TryGetValue(key, out var value) ? int.Parse(value) : defaultValue;
	public static string GetString(string key, string defaultValue) => prefs.GetValueOrDefault(key, defaultValue);
	public static void SetString(string key, string value) => prefs[key] = value;
	/// <summary>
	/// Prefs reach the file only through Save, while Unity also writes them when the application
	/// quits.
	/// </summary>
	public static void Save() => File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
}

public static class Random
{
	static readonly System.Random random = new();

	/// <summary>
	/// The max is excluded here, whereas Unity's float Range includes it.
	/// </summary>
	public static float Range(float min, float max) => min + random.NextSingle() * (max - min);
	public static int Range(int min, int max) => random.Next(min, max);
}

public static class Mathf { public static float Sign(float f) => f >= 0 ? 1 : -1; }

public static class Debug { public static void Log(object message) => System.Console.WriteLine(message); }

public static class Application { public static void Quit() => System.Environment.Exit(0); }
