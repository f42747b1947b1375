// Stand-in for Unity's scene loading: it keeps the scene's name, and the example builds that scene.
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
	public static string scene;

	public static void LoadScene(string sceneName) => scene = sceneName;
}
