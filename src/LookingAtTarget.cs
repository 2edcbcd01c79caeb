/*
 * Steers a sprite toward an object tagged "Enemy" or "Boss", and Boss wins when both exist because
 * it is checked last. The target is picked in Start and again in OnBecameVisible. Each frame
 * Update either turns and moves toward the target or, with none, flies diagonally up and to the
 * right. The sprite flips horizontally depending on which side the target is on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LookingAtTarget : MonoBehaviour
{

    // Use this for initialization
    Transform Destination;
    private float startTime;
    private float journeyLength;

    bool SourceFound;
    bool DestinationFound;
    Vector3 dif;
    
    public float speed = 20;
    GameObject closestObject;

    void Start()
    {
        if (GameObject.FindWithTag("Enemy"))
        {
            try
            {
                
               if( GameObject.FindWithTag("Enemy"))
                {

                    Destination = GameObject.FindWithTag("Enemy").transform;
              
                }
            }
            catch (System.NullReferenceException e)
            {
               print(e);
            }
        }
            if (GameObject.FindWithTag("Boss"))
        {
                    Destination = GameObject.FindWithTag("Boss").transform;
        }
    }
     void OnBecameVisible()
    {
        if (GameObject.FindWithTag("Enemy"))
        {
            Destination = GameObject.FindWithTag("Enemy").transform;

        }
        if (GameObject.FindWithTag("Boss"))
        {
            Destination = GameObject.FindWithTag("Boss").transform;
        }
    }

    IEnumerator wait()
    {       
        yield return new WaitForSeconds(0.4f);
    }

     void Update()
    {
        // A destroyed target tests false, so the object falls back to the diagonal flight.
        if (Destination)
        {
            SmoothRotate();
            
        }
        else
        {
            // Both axes advance by speed*deltaTime, about 20 units per second each at the default
            // speed, with z kept at 0.
            transform.position = new Vector3(transform.position.x + Time.deltaTime * speed, transform.position.y + Time.deltaTime * speed, 0);

            transform.rotation = Quaternion.Euler(0, 0, 0);
        }

    }

    void SmoothRotate()
    {

        if (Destination.position.x > transform.position.x)
        {
            // Either branch leaves dif.x at zero or above, which matches the flipped sprite.
            dif = Destination.position - transform.position;
            GetComponent<SpriteRenderer>().flipX = false; 
        }
        else
        {
            dif = transform.position - Destination.position;
            GetComponent<SpriteRenderer>().flipX = true;
        }
        // dif.x is zero only when the target is straight above or below; then the object moves
        // along its forward axis.
        if (dif.x != 0)
        {

            Quaternion newRotation = Quaternion.LookRotation(dif);
            // Keeping only the z and w parts confines the turn to the screen plane.
            newRotation.x = 0;
            newRotation.y = 0;
            transform.rotation = Quaternion.Slerp(transform.rotation, newRotation, Time.deltaTime * speed);
            // MoveTowards stops at the target and does not overshoot it.
            transform.position = Vector3.MoveTowards(transform.position, Destination.position, speed * Time.deltaTime);
        }       
        else
        {
            transform.position += transform.forward * (Time.deltaTime * speed);
        }

    }



}
