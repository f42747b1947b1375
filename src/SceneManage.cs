/*
 * Loads whichever scene is named by the string it is given.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneManage : MonoBehaviour
{
    public void ChangeScene(string Scene){
        SceneManager.LoadScene(Scene);
    }
}
