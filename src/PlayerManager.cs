/*
 * Moves the player in its local X/Y plane from the Vertical and Horizontal axes. It sets the
 * dogDir animator integer from whichever axis is stronger. Releasing Space, 1 or 2 plays the bark
 * with a particle burst in a different color for each key. The axes are scaled by speed before the
 * direction is chosen and by frame time after, so the animator branches compare per-second values.
 */
using UnityEngine;


public class PlayerManager : MonoBehaviour{

    float movingSpeed;

    float vertical;
    float horizontal;
    Animator dogAni;
    AudioSource bark;
    public ParticleSystem particleSys;



    // Use this for initialization
    void Start ()
    {
        movingSpeed = 12;
        dogAni = GetComponent<Animator>();
        bark = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {


        vertical = Input.GetAxis("Vertical") * movingSpeed;
        horizontal = Input.GetAxis("Horizontal") * movingSpeed;






        // When both axes have equal non-zero size, for example 12 and 12 on a diagonal, no branch
        // runs and dogDir keeps its previous value.
        if (vertical == 0 && horizontal == 0)
        {
            // not moving
            dogAni.SetInteger("dogDir",5);

        }
        else if (Mathf.Abs(vertical) > Mathf.Abs(horizontal))
        {
            // north facing
            if (vertical > 0)
                dogAni.SetInteger("dogDir", 0);
            // south facing
            else
                dogAni.SetInteger("dogDir", 2);
        }
        else if (Mathf.Abs(vertical) < Mathf.Abs(horizontal))
        {
            //right 
            if (horizontal > 0)
                dogAni.SetInteger("dogDir", 3);
            //left
            else
                dogAni.SetInteger("dogDir", 1);
        }

        // At full input this gives 12 units per second whatever the frame rate, for example 0.2
        // units in a 1/60 s frame.
        vertical *= Time.deltaTime;
        horizontal *= Time.deltaTime;

        transform.Translate(0, vertical, 0);
        transform.Translate(horizontal, 0, 0);

        if (Input.GetKeyUp(KeyCode.Space))
        {
            particleSys.startColor = new Color32(0,255,65,255);
            particleSys.Play();
            bark.Play();

        }

        if (Input.GetKeyUp(KeyCode.Alpha1))
        {
            particleSys.startColor = new Color32(255, 0, 0, 255);
            particleSys.Play();
            bark.Play();
        }

        if (Input.GetKeyUp(KeyCode.Alpha2))
        {
            particleSys.startColor = new Color32(54, 152, 255, 255);
            particleSys.Play();
            bark.Play();
        }


    }





}
