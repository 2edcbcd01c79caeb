/*
 * Splash screen that survives scene loads as a single static instance. The first instance fills a
 * loading bar, then hides itself and shows the home screen, while StartAnimation and Update
 * scatter and animate the star images. Any later instance shows the home screen at once and
 * destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Loading : MonoBehaviour {

	public static Loading i;
	public GameObject homeScreen;

	Animation anim;
	float height;
	float width;
	float waitTime;

	// Use this for initialization
	void Start () {
		// These are the half-height and half-width of the orthographic view in world units, used
		// as bounds for random star positions.
		height = Camera.main.orthographicSize * Screen.height / Screen.height;
		width = Camera.main.orthographicSize * Screen.width/Screen.height;
		if(!i)
		{
			i = this;
			Resources.UnloadUnusedAssets();
			StartCoroutine("WaitForThreeSeconds");
			DontDestroyOnLoad(gameObject);
			StartCoroutine("StartAnimation");
		}
		else{
			homeScreen.SetActive(true);
			Destroy (gameObject);
		}
	}

	IEnumerator StartAnimation()
	{

		for(int i=0;i<75;i++)
		{
			anim = GameObject.Find("Loading/Image/NanaStar/TamTamStar (" + i + ")").GetComponent<Animation>();

			foreach(AnimationState state in anim )
			{
					state.speed = Random.Range(0.2f,0.9f);
			}
		}
		yield return new WaitForSeconds(1f);
		for(int i=0;i<75;i++)
			
		{

			anim = GameObject.Find("Loading/Image/NanaStar/TamTamStar (" + i + ")").GetComponent<Animation>();
			
			foreach(AnimationState state in anim )
			{

				state.speed = Random.Range(0.2f,0.9f);
			}
			
			anim . Play();
			GameObject.Find("Loading/Image/NanaStar/TamTamStar (" + i + ")").transform.position = new Vector3(Random.Range(-width,width),Random.Range(-height,height),0f);
			yield return new WaitForSeconds(0.3f);
		}
		StartCoroutine("StartAnimation");
	}

	IEnumerator WaitForThreeSeconds()
	{

		// Steps of 0.006 give 167 fills, from 0 to about 0.996. Each step waits at least one
		// frame, so how long the bar takes depends on frame rate.
		for(float i=0;i<=1f;i+=0.006f)
		{
			
			GameObject.Find("Loading/Image/Loading").GetComponent<Image>().fillAmount = i;
			yield return new WaitForSeconds(.001f);
		}

		yield return new WaitForSeconds(0.5f);
		// Deactivating this object also stops its running coroutines, including StartAnimation.
		gameObject.SetActive(false);
		homeScreen.SetActive(true);
	}

	void Update()
	{

		for(float i=0;i<=1;i++)
		{
			if(waitTime < 0)
			{
				
				GameObject.Find("Loading/Image/NanaStar/TamTamStar (" + i + ")").transform.position = new Vector3(Random.Range(-width,width),Random.Range(-height,height),0f);
			}
		}
		if(waitTime < 0)
			waitTime = 0.2f;
		waitTime -= Time.deltaTime;
	}

}
