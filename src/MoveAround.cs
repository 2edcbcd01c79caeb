/*
 * Moves the object on an ellipse around the main camera's current position. The horizontal radius
 * is fixed when the component is enabled. Disabling it hands movement to MoveScript and restores
 * the speed and height saved in Start.
 */
using UnityEngine;

public class MoveAround : MonoBehaviour
{

    // Use this for initialization

    public float speed;
    public float height;
    private float startSpeed;
    private float startHeight;
    private float t;
    private float width;
    private float angle;
    private void Start()
    {
        startSpeed = speed;
        startHeight = height;
    }
    void OnEnable()
    {
        // Starting angle in radians comes from |y|, so y = -1.5 starts at 1.5.
        angle = Mathf.Abs(transform.position.y);
        width = transform.position.x - Camera.main.transform.position.x;
    }
    void OnDisable()
    {
        GetComponent<MoveAround>().enabled = false;
        GetComponent<MoveScript>().enabled = true;
        speed = startSpeed;
        height = startHeight;

    }     

    // Update is called once per frame
    void Update()
    {

        Vector3 vPoint = GameObject.Find("Main Camera").transform.position;
       
        // speed is in radians per second.
        angle += Time.deltaTime * speed;
        float x = Mathf.Cos(angle) * width;

        float y = Mathf.Sin(angle) * height;

        transform.position = new Vector3(vPoint.x + x, vPoint.y + y, 0);
    }
}
