using UnityEngine;

public class MoveScript : MonoBehaviour
{

    private Vector2 movement;

    public Vector2 speed = new Vector2(10, 10);
    public Vector2 direction = new Vector2(-1, 0);

    // Update is called once per frame
    void Update()
    {
        // Simple linear movement.
        movement = new Vector2(
            speed.x * direction.x,
            speed.y * direction.y);
    }
    /// <summary>
    /// Velocity is overwritten every physics step with the value computed in Update. The defaults
    /// move left at 10 units per second.
    /// </summary>
    void FixedUpdate()
    {

        
        // Apply the movement to the rigidbody.
        GetComponent<Rigidbody2D>().velocity = movement;
    }

       void OnTriggerEnter2D(Collider2D other)
     {

 }
}
