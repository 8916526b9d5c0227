/*
 * While Player_2D is inside the trigger, releasing Space sets the animator state to 2 if
 * ItemManager.count is zero or less, or to 1 otherwise. Start sets the state to 0. Entering the
 * trigger also fires the main camera's Zoom trigger.
 */
using UnityEngine;

public class ending : MonoBehaviour
{
    private bool isPlayerInside;
    private Animator ani;

    private Animator camAni;

    void Start()
    {
        ani = GetComponent<Animator>();
        camAni = GameObject.Find("Main Camera").GetComponent<Animator>();
        ani.SetInteger("state", 0);
    }



    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "Player_2D")
        {
            isPlayerInside = true;

            // This fires again on every entry, not only the first.
            camAni.SetTrigger("Zoom");
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "Player_2D")
        {
            isPlayerInside = false;

        }
    }

    // Update is called once per frame
    void Update()
    {
        // GetKeyUp is true only on the release frame, so one press sets the state once.
        if (isPlayerInside == true && Input.GetKeyUp("space"))
        {
            if (ItemManager.count <= 0)
            {
                ani.SetInteger("state", 2);

            }
            else
            {
                ani.SetInteger("state", 1);

            }

        }
    }
}
