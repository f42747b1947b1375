/*
 * Tests drive the example's menu and jungle scenes through the stub frame loop and check the menu
 * text, the music, scene changes, plot pages and spawns. All tests share the static scene and
 * PlayerPrefs, so each one rebuilds its scene first. OpenMenu resets the saved plots and builds
 * the menu, and the spawn test clears the scene before building the jungle.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// One class: the tests share one scene.
public class Jobs
{
	static PlotCtrl OpenMenu()
	{
		PlayerPrefs.SetString("plots", "");
		Example.Menu();
		MonoBehaviour.Run(0.02f);
		return Object.FindObjectOfType<PlotCtrl>();
	}

	static bool[] Shown(PlotCtrl plot) => plot.plots.Select(p => p.GetComponent<Text>().color.a == 1).ToArray();

	[Fact]
	public void MenuPlaysTheIntroBeforeTheMusicAndStartsTheGame()
	{
		OpenMenu();
		var music = Object.FindObjectOfType<BackGroundMusic>()._audioSource;
		Assert.Equal("Highscore: 0s", GameObject.Find("Highscore").GetComponent<Text>().text);
		// With the first 0.02 s step, this reaches 2.92 s, still inside the 3 s intro clip, where
		// the music is expected to be off.
		MonoBehaviour.Run(2.9f);
		Assert.False(music.isPlaying);
		Object.FindObjectOfType<MaineMenuButtonManager>().StartGame();
		Assert.True(music.isPlaying);
		Assert.Equal("Jungle", SceneManager.scene);
		Object.FindObjectOfType<SceneManage>().ChangeScene("Menu");
		Assert.Equal("Menu", SceneManager.scene);
		music.Pause();
		// Paused music is expected to be playing again within five steps.
		MonoBehaviour.Run(0.1f);
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void PlotPanelShowsTheSavedPagesAndUnlocksEachOnce()
	{
		var plot = OpenMenu();
		Assert.DoesNotContain(true, Shown(plot));
		PlotCtrl.AddPlotIndex(0);
		PlotCtrl.AddPlotIndex(4);
		Assert.Equal(" 0 1 4", PlayerPrefs.GetString("plots", null));
		Object.FindObjectOfType<MaineMenuButtonManager>().ShowPlot();
		Assert.Equal(0, plot.transform.localPosition.y);
		plot.SetPlots();
		Assert.Equal([true, true, false, false, true, false], Shown(plot));
		plot.GoBack();
		Assert.Equal(2000, plot.transform.localPosition.y);
		// With pages 0, 1 and 4 taken, three draws must give the other three pages, and a fourth
		// finds none left.
		Assert.Equal([2, 3, 5], Enumerable.Range(0, 3).Select(i => PlotCtrl.AddRandomPlot()).Order());
		Assert.Equal(-1, PlotCtrl.AddRandomPlot());
		plot.EnableGivenPlots([2, 5]);
		Assert.Equal([true, true, true, false, true, true], Shown(plot));
	}

	[Fact]
	public void SpawnsFaceTheVillainUnderTheCapAndTheCameraFollows()
	{
		GameObject.scene.Clear();
		Example.Jungle();
		new GameObject("No target").Add(new SmoothFollow());
		MonoBehaviour.Run(10);
		var spawner = Object.FindObjectOfType<Spawner>();
		Assert.InRange(spawner.CountPrefabs(), 1, System.Math.Ceiling(spawner.maxCount));
		var spawns = GameObject.Find("Spawns").transform;
		foreach (var spawn in Enumerable.Range(0, spawns.childCount).Select(spawns.GetChild))
			Assert.Equal(spawn.GetComponent<GoodGuyAI>() == null ? (0, 180f, -1f) : (1, 0f, 1f),
				(spawn.GetComponent<GoodGuyAI>()?.direction ?? 0, spawn.rotation.eulerAngles.y, spawn.localScale.z));
		Assert.Equal(GameObject.Find("Villain").transform.position, Object.FindObjectOfType<SmoothFollow>().transform.position);
	}
}
