/*
 * When the object named Player_2D enters this trigger, the assigned camera moves 100 units up in
 * local Y. When it leaves, this collider stops being a trigger, so later contact collides with it
 * instead of moving the camera again.
 */
using UnityEngine;

public class CameraManager : MonoBehaviour
{
    public GameObject mainCam;
    private BoxCollider easyCP;

    void Start()
    {
        // Cached here because OnTriggerExit changes this collider.
        easyCP = GetComponent<BoxCollider>();
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "Player_2D")
        {
           mainCam.transform.localPosition = new Vector3(mainCam.transform.localPosition.x, mainCam.transform.localPosition.y+100, mainCam.transform.localPosition.z);

        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "Player_2D")
        {
            easyCP.isTrigger = false;
        }
    }


}
