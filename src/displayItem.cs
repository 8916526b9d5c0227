/*
 * A pickup. When Player_2D enters its trigger, it plays its sound and draws its texture over the
 * main camera's viewport on each GUI pass. The next Space press while the texture is shown
 * destroys the pickup and lowers ItemManager.count.
 */
using UnityEngine;

public class displayItem : MonoBehaviour
{
    public Texture2D img;
    private bool isDisplay;
    private Camera mCam;

    void Start()
    {
        // This needs an object named exactly Main Camera that has a Camera component.
        mCam = GameObject.Find("Main Camera").GetComponent<Camera>();
    }

    void OnGUI()
    {
        if (isDisplay == true)
        {
            GUI.DrawTexture(mCam.pixelRect, img, ScaleMode.ScaleToFit, true, 0);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "Player_2D")
        {
            Debug.Log("Showing");
            isDisplay = true;

            GetComponent<AudioSource>().Play();
        }
    }


    void Update()
    {
        if (Input.GetKeyDown("space"))
        {
            if (isDisplay == true)
            {
                isDisplay = false;
                Destroy(gameObject);

                // Destroy takes effect at the end of the frame, so this decrement still runs.
                ItemManager.count--;

            }
        }
    }
}
