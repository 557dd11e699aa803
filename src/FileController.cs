/*
 * A file object whose grandchild label shows fileName. Pressing E while the player is in its
 * trigger clears NavigatorScript.directories and loads the scene named by filePath.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class FileController : MonoBehaviour
{
    public string fileName;
    public string filePath;

    private bool playerIsHere = false;

    // Start is called before the first frame update
    void Start()
    {
        TextMeshProUGUI text = gameObject.transform.GetChild(0).GetChild(0).GetComponent<TextMeshProUGUI>();
        text.text = fileName;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.E) && playerIsHere) {
            NavigatorScript.directories.Clear();
            FileDirectory.ChangeDirectory(filePath);
        }
    }

    private void OnTriggerStay2D(Collider2D collider)
    {
        // Any other collider staying inside the trigger sets the flag to false for that physics
        // step, even while the player is still there.
        if(collider.gameObject.CompareTag("Player")){
            playerIsHere = true;
        }
        else {
            playerIsHere = false;
        }
    }

    private void OnTriggerExit2D(Collider2D collider)
    {
        if(collider.gameObject.CompareTag("Player")){
            playerIsHere = false;
        }
    }
}
