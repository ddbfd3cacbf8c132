/*
 * Button handlers that load the "0-main" scene, or pause and resume by setting Time.timeScale to 0
 * or 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuButton : MonoBehaviour
{

    public void LoadMainMenu()
    {
        SceneManager.LoadScene("0-main");
    }

    public void Pause()
    {
        Time.timeScale = 0;
    }

    public void Unpause()
    {
        Time.timeScale = 1;
    }
}
