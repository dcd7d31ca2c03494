/*
 * Removes touched assassin clones and responds to this assassin's triggers. Each frame, every
 * touch is raycast into the scene. A hit on an object named "Assassin(Clone)" restores normal
 * time, places a pooled "Boom" at its pose and deactivates it. Entering a "bulletTime" trigger
 * gives the assassin a random color, slows it and halves global time until it exits. Reaching
 * "Main Camera" costs 100 points and vibrates the device.
 */
using UnityEngine;

public class Assassin : MonoBehaviour {
	private AudioSource music;
	// Use this for initialization
	void Start () {
		music=GetComponent<AudioSource>();

		Input.simulateMouseWithTouches = true;
		Input.multiTouchEnabled = true;
	}
	
	// Update is called once per frame
	void Update () {
		for(int i=0;i<Input.touchCount;i++)
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
			RaycastHit hit;
			if(Physics.Raycast(ray,out hit))
			{
				GameObject currentGame=hit.collider.gameObject;
				if(currentGame.name=="Assassin(Clone)")
				{
					// The touched assassin may be inside bullet time, where the scale was set to
					// 0.5, so the normal scale is restored before it is removed.
					Time.timeScale=1;
					GameObject boom=YieldEnemy.instance.Getobj("Boom");
					if(boom!=null)
					{
						boom.transform.position=currentGame.transform.position;
						boom.transform.rotation=currentGame.transform.rotation;
						boom.SetActive(true);
					}
					// The speed goes back to 20 before deactivation, so the object does not keep
					// the bullet-time speed of 3 if it is activated again.
					currentGame.GetComponent<WidthMove>().speed=20;
					currentGame.SetActive(false);
				}
			}
		}
	}
	void OnTriggerEnter(Collider collision)
	{
		if(collision.gameObject.name=="bulletTime")
		{
			music.Play();
			// Integer Random.Range excludes its maximum, so each channel falls in 0..254.
			Color32 random_color=new Color32((byte)Random.Range(0,255),(byte)Random.Range(0,255),(byte)Random.Range(0,255),255);
			GetComponent<Renderer>().material.color=random_color;
			GetComponent<WidthMove>().speed=3;
			Time.timeScale=0.5f;
		}
		else if(collision.gameObject.name=="Main Camera")
		{
			Life.instance.scoreValue-=100;
			Handheld.Vibrate();
			GetComponent<WidthMove>().speed=20;
			gameObject.SetActive(false);
		}
	}
	void OnTriggerExit(Collider collision)
	{
		if(collision.gameObject.name=="bulletTime")
		{
			GetComponent<WidthMove>().speed=20;
			Time.timeScale=1;
		}
	}
}
