using UnityEngine;

/// <summary>
/// Set on a boss bullet, this sets its velocity once when it starts.
/// </summary>
public class BossShotsScipt : MonoBehaviour
{
/*___________________________________________________________________________________________________*/

    void Start()
    {
        // make the shot have the wanted speed
        if (GameObject.Find("Player1"))
        {
            // The vertical speed equals the player's height above the shot at spawn time. This bends
            // shots toward the player's height. Horizontal speed is always 10 to the left.
            GetComponent<Rigidbody2D>().velocity = new Vector2(-10, (GameObject.Find("Player1").transform.position.y - transform.position.y));
        }
        else
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(-10, 0);
        }
    }

/*___________________________________________________________________________________________________*/
   

    void Update()
    {
    }
}
