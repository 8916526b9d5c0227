/*
 * While anything tagged Player stays in this trigger, the assigned enemy's NavMesh agent is sent
 * toward the player. The destination is refreshed on each physics step while the player remains
 * inside.
 */
using UnityEngine;
using UnityEngine.AI;

public class TriggerZoneEnem : MonoBehaviour
{
    public GameObject enemy;
    public GameObject player;

    private NavMeshAgent agent;

    public float initSpeed = 6.0f;

    private Vector3 startingPoint;

    void Start()
    {
        agent = enemy.GetComponent<NavMeshAgent>();
        agent.autoBraking = true;
        agent.speed = initSpeed;
        startingPoint = enemy.transform.position;
    }

    // Update is called once per frame
    void Update()
    {

    }



    void OnTriggerStay(Collider other)
    {
        if (other.tag == "Player")
        {
            agent.destination = player.transform.position;
        }
    }

    void OnTriggerExit(Collider other)

    {
        // This runs for every collider that leaves, whatever its tag, and sends the enemy back to
        // where it stood at Start.
        agent.destination = startingPoint;
    }

}
