/*
 * Writes a given string into the first child's TextMeshPro UI text.
 */
using UnityEngine;
using TMPro;

public class DirName : MonoBehaviour
{
    public void SetDirName(string n){
        gameObject.transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = n;
    }
}
