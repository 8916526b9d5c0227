using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.AI;

/// <summary>
/// Guard that loops through the patrol points in order and reacts to the kill and presence zones.
/// </summary>
public class EnemPatrol : MonoBehaviour {

   
    public GameObject player;
    public Transform[] points;
    public GameObject enemy;
    private int destPoint;
    public float initSpeed = 15.0f;
    private NavMeshAgent agent;

    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        agent.autoBraking = true;
        GotoNextPoint();
    }

    void GotoNextPoint()
    {
        // Returns if no points have been set up
        if (points.Length == 0)
        {
            return;
        }

        // Set the agent to go to the currently selected destination.
        agent.destination = points[destPoint].position;

        // Choose the next point in the array as the destination, cycling to the start if necessary.
        destPoint = (destPoint + 1) % points.Length;
    }

    void Update()
    {
        // Waits for the path to be worked out, so that no point is skipped.
        if(!agent.pathPending && agent.remainingDistance <0.5f)
        {
            GotoNextPoint();
            // Resets the speed at each waypoint, undoing any increase added to the agent.
            agent.speed = initSpeed;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // kill and reload
        if (other.name == "killZone")
        {
            SceneManager.LoadScene(0);
        }
        // make noise
        else if (other.name == "presenceZone")
        {
            GetComponent<AudioSource>().Play();
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.name == "presenceZone")
        {
            GetComponent<AudioSource>().Pause();
        }
    }



}
