using UnityEngine;
using System;


public class ShakeScreen : MonoBehaviour
{
    public float shake;
    public float shakeAmount = 0.7f;
    public float decreaseFactor = 1.0f;
    Vector3 offset;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (shake > 0)
        {
            Vector3 newPosition = UnityEngine.Random.insideUnitSphere * shakeAmount;

            // Offsets from the current world position less the last frame's offset, with z fixed
            // at -10 for the camera.
            transform.localPosition = new Vector3(transform.position.x - offset.x + newPosition.x, transform.position.y - offset.y + newPosition.y, -10);
            offset = newPosition;
            shake -= Time.deltaTime * decreaseFactor;
        }
        else
        {
            shake = 0f;
            transform.localPosition = new Vector3(transform.position.x - offset.x, transform.position.y - offset.y, -10);
            offset = new Vector3(0, 0, 0);
        }
    }
}
