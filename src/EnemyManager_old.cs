using UnityEngine;
using UnityEngine.AI;


/// <summary>
/// Patrols the points, chases the player's position on a bark and calms down after the delay.
/// </summary>
public class EnemyManager_old : MonoBehaviour
{
    public GameObject player;
    public GameObject enemy;
    public Transform[] points;
    public AudioClip[] footstepClips;
    public Transform start;

    private AudioSource footsteps;
    private int destPoint;
    private float timer;
    private NavMeshAgent agent;
    public float initSpeed = 15.0f;
    float delay = 2.0f;
    public bool alert;
    float speedInc = 10.0f;

    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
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



    void LookAround()
    {
        // The ray starts at the enemy object but uses this object's forward direction.
        if (Physics.Raycast(enemy.transform.position, transform.TransformDirection(Vector3.forward), 10))
        {

        }
    }

    void repeatAudio()
    {
        
    }


    void EndChase()
    {
        // Called once the alert timer goes past the delay.
        alert = false;
        timer = 0;
    }


    void Update()
    {
        if (!alert)
        {
            if (!agent.pathPending && agent.remainingDistance < 0.5f)
            {
                GotoNextPoint();
                agent.speed = initSpeed;
            }
            else if (enemy.name == "Enemy-Patrol")
            {
                // Only the object named Enemy-Patrol re-asserts its current waypoint every frame.
                agent.destination = points[(destPoint + points.Length - 1) % points.Length].position;         
            }
        }
        else
        {
            timer += Time.deltaTime;
            if (timer > delay)
            {
                EndChase();
            }
        }

        // alert!
        if (Input.GetKeyUp(KeyCode.Space))
        {
            agent.destination = player.transform.position;
            // Each bark adds speed; the speed returns to initSpeed only on reaching the next
            // waypoint.
            agent.speed += speedInc;
            alert = true;
            timer = 0;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // kill and reset to start
        if (other.name == "killZone")
        {
            // Sends the player back to the start point instead of reloading the scene.
            player.transform.position = start.position;
        }

        // enemy chase player
        if (other.name == "chaseZone")
        {

        }

        // scare player
        if (other.name == "presenceZone")
        {
            alert = true;          
        }
    }


    void OnTriggerExit(Collider other)
    {
        if (other.name == "chaseZone")
        {
            
        }
        
        if (other.name == "presenceZone")
        {
            alert = false;
        }
    }

}
