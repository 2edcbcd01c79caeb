using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class ScrollingScript : MonoBehaviour
{
    public Vector2 speed = new Vector2(10, 10);
    public Vector2 direction = new Vector2(-1, 0);
    public bool isLinkedToCamera = false;
    public bool isLooping = false;

    /// <summary>
    /// Children with renderers, ordered left to right; the first is moved to the end once it
    /// scrolls off.
    /// </summary>
    List<Transform> backgroundPart;
    void Start()
    {
        // For infinite background only
        if (isLooping)
        {
            backgroundPart = new List<Transform>();

            for (int i = 0; i < transform.childCount; i++)
            {
                Transform child = transform.GetChild(i);

                if (child.GetComponent<Renderer>() != null)
                {
                    backgroundPart.Add(child);
                }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 movement = new Vector3(speed.x * direction.x, speed.y * direction.y, 0);

        movement *= Time.deltaTime;
        // With isLinkedToCamera the camera moves by the same amount, so this layer stays still on
        // screen while the world moves.
        transform.Translate(movement);

        if (isLinkedToCamera)
        {
            Camera.main.transform.Translate(movement);
        }

        // Infinite background
        if (isLooping)
        {
            Transform firstChild = backgroundPart.FirstOrDefault();

            if (firstChild != null)
            {
                // Recycles only once the first child is left of the camera centre and fully
                // off-screen, so a part that is still visible never jumps.
                if (firstChild.position.x < Camera.main.transform.position.x)
                {
                    if (firstChild.GetComponent<Renderer>().IsVisibleFrom(Camera.main) == false)
                    {
                        // Get the last child position.
                        Transform lastChild = backgroundPart.LastOrDefault();

                        Vector3 lastPosition = lastChild.transform.position;
                        // Full world-space width from the bounds, so it stays correct whatever the
                        // pivot.
                        Vector3 lastSize = lastChild.GetComponent<Renderer>().bounds.max - lastChild.GetComponent<Renderer>().bounds.min;

                        firstChild.position = new Vector3(lastPosition.x + lastSize.x, firstChild.position.y, firstChild.position.z);


                        // Set the position of the recyled one to be AFTER
                        // the last child.
                        // Note: Do not set the position as the lastChild.transform.right
                        // because the pivot of the object might not be in the middle
                        // so instead of morphing at the edge of the last child
                        // it will overlap the child.

                        // Set the recycled child to the last position
                        // of the backgroundPart list.
                        backgroundPart.Remove(firstChild);
                        backgroundPart.Add(firstChild);
                    }
                }
            }
        }
    }


}
