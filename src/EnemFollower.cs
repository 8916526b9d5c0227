/*
 * Reacts to named trigger volumes. Touching killZone reloads the scene at build index 0. Entering
 * presenceZone plays this object's AudioSource, and leaving presenceZone pauses it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EnemFollower : MonoBehaviour {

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
