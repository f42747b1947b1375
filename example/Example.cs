// The start: builds the scenes, runs their frames and clicks the buttons given as arguments.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Example
{
	public static void Main(string[] buttons)
	{
		Menu();
		// One 0.02 s step, so every behaviour already in the scene gets its Start call.
		MonoBehaviour.Run(0.02f);
		Show("Menu opened");
		// Three seconds matches the length of the intro clip built in Menu.
		MonoBehaviour.Run(3);
		Show("Intro over");
		foreach (string button in buttons)
		{
			// Each argument is a method name, then its arguments, split on colons:
			// "ChangeScene:Jungle" calls ChangeScene("Jungle") on every behaviour with a public
			// method of that name, and behaviours without one are skipped.
			string[] parts = button.Split(':');
			foreach (var behaviour in GameObject.scene.SelectMany(g => g.components).OfType<MonoBehaviour>())
				behaviour.GetType().GetMethod(parts[0])?.Invoke(behaviour, parts[1..]);
			// Loading Jungle only sets the scene name, so its objects are built here, and the
			// Spawns object marks them as built so later buttons don't build them again.
			if (SceneManager.scene == "Jungle" && GameObject.Find("Spawns") == null)
			{
				Jungle();
				MonoBehaviour.Run(10);
			}
			Show(button);
		}
	}

	public static void Menu()
	{
		GameObject.scene.Clear();
		SceneManager.LoadScene("Menu");
		var music = new GameObject("Music");
		music.Add(new BackGroundMusic { _audioSource = music.Add(new AudioSource { isPlaying = true }) });
		new GameObject("IntroPlotStory").Add(new AudioSource { clip = new AudioClip { length = 3 } });
		new GameObject("Highscore").Add(new Text());
		// The plot panel starts out of view at y 2000 and holds six pages of text.
		new GameObject("Plot", new RectTransform { localPosition = Vector3.up * 2000 })
			.Add(new PlotCtrl { plots = Enumerable.Range(0, 6).Select(i => new GameObject("Page").Add(new Text { text = "page " + i }).transform).ToArray() });
		new GameObject("Buttons").Add(new MaineMenuButtonManager());
		new GameObject("SceneManage").Add(new SceneManage());
	}

	public static void Jungle()
	{
		// Only objects with BackGroundMusic survive, so the music carries over from the menu.
		GameObject.scene.RemoveAll(g => g.GetComponent<BackGroundMusic>() == null);
		new GameObject("Spawns");
		var villain = new GameObject("Villain", new Transform { position = new Vector3(1, 0, 0) });
		villain.Add(new MovementCtrl());
		villain.Add(new ScoreManager());
		new GameObject("Camera").Add(new SmoothFollow { target = villain.transform });
		Spawner(new GameObject("GoodGuy").Add(new GoodGuyAI()), -8);
		Spawner(new GameObject("Lightning").Add(new SpriteLightning()), 8);
	}

	/// <summary>
	/// The prefab leaves the scene, so it serves only as the template a spawner at x copies.
	/// </summary>
	static void Spawner(Component prefab, float x)
	{
		GameObject.scene.Remove(prefab.gameObject);
		new GameObject("Spawner", new Transform { position = new Vector3(x, 0, 0) })
			.Add(new Spawner { prefab = prefab.gameObject, maxCount = 2, countGrowth = 0.5f, spawnInterval = 1, spawnChance = 60, chanceGrowth = 10 });
	}

	static void Show(string step) => Debug.Log(step + ": scene " + SceneManager.scene + ", music playing "
		+ Object.FindObjectOfType<BackGroundMusic>()._audioSource.isPlaying + string.Concat(GameObject.scene.Select(Seen)));

	/// <summary>
	/// Adds visible texts (alpha 1), the Plot and Camera positions, and each clone's direction, y
	/// turn and z scale; other objects add nothing.
	/// </summary>
	static string Seen(GameObject g) => g.GetComponent<Text>() is { color.a: 1 } text ? ", " + text.text
		: g.name is "Plot" or "Camera" ? ", " + g.name + " at " + g.transform.position.x + " " + g.transform.position.y
		: g.name.EndsWith("(Clone)") ? ", " + g.name + " direction " + g.GetComponent<GoodGuyAI>()?.direction
			+ " turn " + g.transform.rotation.eulerAngles.y + " z scale " + g.transform.localScale.z : "";
}
