using UnityEngine;
using System;


public class ShakeScreen : MonoBehaviour
{
    public float shake;
    public float shakeAmount = 0.7f;
    public float decreaseFactor = 1.0f;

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

            // Offsets from the current world position each frame, with z fixed at -10 for the
            // camera.
            transform.localPosition = new Vector3(transform.position.x + newPosition.x, transform.position.y + newPosition.y, -10);
            shake -= Time.deltaTime * decreaseFactor;
        }
        else
        {
            shake = 0f;
        }
    }
}
