/*
 * Starts with the grass material and swaps to grass_lumine when Player_2D enters the trigger.
 * Nothing switches it back when the player leaves.
 */
using UnityEngine;

public class safeZoneHighlight : MonoBehaviour
{
    private MeshRenderer meshRender;
    public Material grass;
    public Material grass_lumine;

    void Start()
    {

        meshRender = GetComponent<MeshRenderer>();

        meshRender.material = grass;

    }

    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.name == "Player_2D")
        {
            meshRender.material = grass_lumine;
        }

    }
}
