/*
 * Loads the scene named by the path with slashes turned into dots, so "root/documents" becomes
 * "root.documents".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FileDirectory : MonoBehaviour
{
    public static void ChangeDirectory(string newDirectory)
    {
        SceneManager.LoadScene(newDirectory.Replace('/', '.'));
    }
}
