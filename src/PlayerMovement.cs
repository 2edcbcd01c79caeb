/*
 * Moves the player by an on-screen joystick or by dragging with mouse or touch, chosen each frame
 * by PlayerPrefs "PlayerInputControll" (1 means joystick). Joystick mode adds force to the
 * Rigidbody2D. Drag mode shifts the transform by how far the pointer moved in world space since
 * the last frame. While a boss is present, dragging on the right half of the screen pushes the
 * player left instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    float mousex;
    float mousey;
    Vector3 mouseposition;
    public float moveForce = 5f;        
    private Vector3 lastPos, delta;
    public bool gameStart;
    public bool mouseDown;
    Vector3 pos;
    bool drag;
    Rigidbody2D RGbody;
    public GameObject JStick;
    GameController game;
    void Start()
    {
        RGbody = GetComponent<Rigidbody2D>();
        StartCoroutine("WaitStart");
        game= (GameController)GameObject.FindObjectOfType(typeof(GameController));
        // With multi-touch off, only one touch drives the pointer position.
        Input.multiTouchEnabled = false;
    }
    IEnumerator WaitStart()
    {
        yield return new WaitForSeconds(1);
        gameStart = true;

    }
    void FixedUpdate()
    {
       

    }

    void Update()
    {
        if(PlayerPrefs.GetInt("PlayerInputControll") == 1)
        {
            JStick.SetActive(true);
            // Horizontal input is scaled by 5 and then everything by 50, so full right gives 250
            // against 50 for full up.
            Vector2 move = new Vector2(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal")*5,UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical"))*50;            
            RGbody.AddForce(move);
        }
        else
        {
            JStick.SetActive(false);

            if (Input.GetMouseButton(0) && !GetComponent<PlayerScript>().levelComplete)
            {

                pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);              
                
                    //This part are involked when boss are coming and player are trying to move on right side.
                    if (Camera.main.WorldToScreenPoint(transform.position).x > Screen.width / 2 && game.boss)
                    {
                        // Moves 0.1 units left per frame and returns before the drag step.
                        transform.position = new Vector3(transform.position.x - 0.1f, transform.position.y, transform.position.z);
                        return;
                    } 
                
                //player will be drag with mouse. if you don't want to drag, but move towards mouse then comment on below lastPos
                if (Input.GetMouseButtonDown(0))
                {
                    // On the press frame lastPos equals pos, so delta is zero and the player does
                    // not jump to the touch point.
                    lastPos = pos;
                }
                
                    delta = pos - lastPos;
                    // A 0.05 dead zone ignores jitter; a delta of (0.03, 0.02) moves nothing.
                    if (Mathf.Abs(delta.x) > 0.05f || Mathf.Abs(delta.y) > 0.05f)
                    {
                        //if player will be drag
                        transform.Translate(new Vector3(delta.x, delta.y, transform.position.z));
                    }
                              

                // Updated on every held frame, so delta is always the movement of one frame.
                lastPos = pos;
            }
        }
    }
}
