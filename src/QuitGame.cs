/*
 * Closes the application when StopGame runs, such as from a button.
 */
using UnityEngine;

public class QuitGame : MonoBehaviour
{
    public void StopGame()
    {
        Application.Quit();
    }
}
