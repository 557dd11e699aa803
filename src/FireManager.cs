using UnityEngine;

public class FireManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Each fire piece removes itself 10 s after it is spawned.
        Invoke("Delete", 10f);
    }

    void Delete()
    {
        Destroy(gameObject);
    }
}
