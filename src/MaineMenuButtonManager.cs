/*
 * Runs the main menu. On load it pauses the background music and resumes it once the intro story
 * clip has had time to play, and it shows the saved best time. Buttons start the Jungle scene,
 * bring the plot panel into view, or quit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MaineMenuButtonManager : MonoBehaviour
{
    private void Start()
    {
        FindObjectOfType<BackGroundMusic>()._audioSource.Pause();
        Invoke("ResumeBackgroundMusic", GameObject.Find("IntroPlotStory").GetComponent<AudioSource>().clip.length);

        // Shows 0 when no highscore has been saved yet.
        GameObject.Find("Highscore").GetComponent<Text>().text = "Highscore: " + PlayerPrefs.GetInt("highscore", 0).ToString() + "s";
    }
		
    private void ResumeBackgroundMusic()
    {
        FindObjectOfType<BackGroundMusic>()._audioSource.Play();
    }

    public void StartGame()
    {
        FindObjectOfType<BackGroundMusic>()._audioSource.UnPause();
        SceneManager.LoadScene("Jungle");
    }

    public void ShowPlot()
    {
        RectTransform pos = FindObjectOfType<PlotCtrl>().GetComponent<RectTransform>();
        // Puts the plot panel at its parent's origin so it appears on screen. PlotCtrl.GoBack
        // moves it away again.
        pos.localPosition = Vector3.zero; 
    }

    public void QuitGame()
    {
        Application.Quit();
        Debug.Log("Quit: Will only work when the game is built");
    }
}
