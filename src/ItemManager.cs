using UnityEngine;
using UnityEngine.SceneManagement;

// kept alive across scenes so the item count stays

public class ItemManager : MonoBehaviour {

    public static int count;

	void Awake ()
    {
        // Survives scene loads, so the count carries over to the ending scene.
        DontDestroyOnLoad(transform.gameObject);
    }

    void Start()
    {
        // Five items must be collected; the value is set again when the ending scene finishes.
        count = 5;
    }

}
