using UnityEngine;
using TMPro;

public class DirName : MonoBehaviour
{
    /// <summary>
    /// Writes the name into the TextMeshProUGUI on the first child.
    /// </summary>
    public void SetDirName(string n){
        GameObject go = gameObject.transform.GetChild(0).GetComponent<TextMeshProUGUI>().gameObject;
        go.GetComponent<TextMeshProUGUI>().text = n;
    }
}
