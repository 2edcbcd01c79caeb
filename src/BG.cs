/*
 * Picks a background sprite for the current level from saved player preferences. It applies that
 * sprite either to three background objects or to a single sprite stretched to fill the camera
 * view. On some levels it also turns on a child object and runs a coroutine that plays sixteen
 * star animations, found by scene path, at random speeds and then scatters the stars across the
 * view.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BG : MonoBehaviour
{
    public Sprite[] level;
    public int currentLevel;
    int bgNo;
    Animation anim;
    float height;
    float width;
    private float waitTime;
    // Use this for initialization
    void Start()
    {
        height = Camera.main.orthographicSize * Screen.height / Screen.height;
        width = Camera.main.orthographicSize * Screen.width / Screen.height;

        // Level 7 in preferences gives (7 - 1) % 5 = 1, so levels cycle through the first five
        // sprites.
        currentLevel = (PlayerPrefs.GetInt("CurrentLevel") - 1) % 5;
        if (name == "0 - Background")
        {
            GameObject.Find("Level/0 - Background/bg1").GetComponent<SpriteRenderer>().sprite = level[currentLevel];
            GameObject.Find("Level/0 - Background/bg2").GetComponent<SpriteRenderer>().sprite = level[currentLevel];
            GameObject.Find("Level/0 - Background/bg3").GetComponent<SpriteRenderer>().sprite = level[currentLevel];
        }

        if (name == "BG Level")
        {
            SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();

            if (spriteRenderer == null)
            {
                return;
            }

            transform.localScale = new Vector3(1, 1, 1);
            GetComponent<SpriteRenderer>().sprite = level[currentLevel];

            float width2 = spriteRenderer.sprite.bounds.size.x;
            float height2 = spriteRenderer.sprite.bounds.size.y;

            float worldScreenHeight = Camera.main.orthographicSize * 2.0f;
            float worldScreenWidth = worldScreenHeight / Screen.height * Screen.width;

            // With orthographic size 5 on a 1920x1080 screen the view is 10 by about 17.78 units,
            // so a 20 by 10 sprite is scaled to about 0.89 by 1.0, which makes it fill the view
            // exactly.
            transform.localScale = new Vector2(worldScreenWidth / width2, worldScreenHeight / height2);
        }

        if (currentLevel == 1 || currentLevel == 3 || currentLevel == 4)
        {
            transform.GetChild(0).gameObject.SetActive(true);
            StartCoroutine("TamTamStar");
        }
    }

    IEnumerator TamTamStar()
    {
        for (int i = 0; i < 16; i++)
        {
            anim = GameObject.Find("Other/Main Camera/BG Level/NanaStar/NanaStar (" + i + ")").GetComponent<Animation>();
            foreach (AnimationState state in anim)
            {
                state.speed = Random.Range(.2f, .9f);
                anim.Play();
            }
        }

        yield return new WaitForSeconds(1);
        for (int i = 0; i < 16; i++)
        {
            anim = GameObject.Find("Other/Main Camera/BG Level/NanaStar/NanaStar (" + i + ")").GetComponent<Animation>();
            anim.Play();
            // Positions fall within ±width and ±height of the world origin, using the values set
            // in Start, and each star moves 0.3 seconds after the one before it.
            GameObject.Find("Other/Main Camera/BG Level/NanaStar/NanaStar (" + i + ")").transform.position =
                new Vector3(Random.Range(-width, width), Random.Range(-height, height), 0);
            yield return new WaitForSeconds(0.3f);
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
}
