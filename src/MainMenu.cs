/*
 * Loads the main menu scene, hides the pause menu and sets the time scale back to 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    public string mainMenu;
    public GameObject pauseMenu;

    public void ReturnToMenu()
    {
        SceneManager.LoadScene(mainMenu);

        pauseMenu.SetActive(false);

        Time.timeScale = 1;
    }
}
