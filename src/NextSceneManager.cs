/*
 * Touching an object named killZone loads the scene named after the assigned nextScene GameObject.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NextSceneManager : MonoBehaviour
{
    public GameObject nextScene;


    void OnTriggerEnter(Collider other)
    {
        if (other.name == "killZone")
        {
            SceneManager.LoadScene(nextScene.name);
        }

    }
}
