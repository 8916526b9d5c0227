/*
 * Drives a NavMesh guard that walks back to its spawn point while calm. Each time Space is
 * released, it heads for the player at a higher speed. While alert, Update counts time until the
 * delay passes, then restores the starting speed and delay. The killZone and presenceZone trigger
 * handling matches EnemFollower.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.AI;


public class EnemListener : MonoBehaviour {

    public GameObject player;
    private NavMeshAgent agent;
    private Vector3 startingPoint;
    public float initSpeed = 10.0f;
    private float timer;
    private float delay = 2.0f;
    private bool alert;
    /// <summary>
    /// Added to the agent speed on every bark and taken off when the guard calms down.
    /// </summary>
    private float speedInc = 10.0f;

    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        agent.autoBraking = true;
        agent.speed = initSpeed;
        startingPoint = transform.position;
    }

    

    void Update()
    {
        // alert!
        if (Input.GetKeyUp(KeyCode.Space))
        {
            // This is a snapshot of the player's position and is not refreshed while alert, so the
            // guard goes to where the player was when Space was released.
            agent.destination = player.transform.position;
            agent.speed += speedInc;
            alert = true;
            timer = 0;
            // The delay doubles on every bark. The first bark makes it 4 seconds, and a second
            // bark before calming makes it 8, each time with the timer restarted from zero.
            delay += delay;
        }
        // return their post
        if (!alert)
        {
            // The spawn point is reassigned every calm frame, so the guard returns as soon as it
            // calms down.
            agent.destination = startingPoint;
        }
        // timer
        else
        {
            timer += Time.deltaTime;
            // calm down
            if (timer > delay)
            {
                timer = 0;
                delay = 2.0f;
                agent.speed = initSpeed;
                alert = false;
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // kill and reload
        if (other.name == "killZone")
        {
            SceneManager.LoadScene(0);
        }
        // scare player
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
