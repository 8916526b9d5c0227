/*
 * When the scene starts, it hides its sprite if ItemManager.count is above zero. If the count is
 * zero or less, it draws its texture over the main camera's view after 25 seconds.
 */
using UnityEngine;

public class end : MonoBehaviour
{
    private bool isPhoto;
    public Texture2D img;
    private Camera mCam;

    void Start()
    {
        mCam = GameObject.Find("Main Camera").GetComponent<Camera>();

        if (ItemManager.count > 0)
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
        }
        else if (ItemManager.count <= 0)
        {
            Invoke("show", 25f);
        }

        // The reset runs after the count has been checked, so it does not affect the choice above.
        ItemManager.count = 5;
    }

    void show()
    {
        isPhoto = true;
    }

    void OnGUI()
    {
        if (isPhoto == true)
        {
            GUI.DrawTexture(mCam.pixelRect, img, ScaleMode.ScaleToFit, true);
        }
    }
}
