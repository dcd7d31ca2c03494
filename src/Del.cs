/*
 * Handles objects that reach this kill trigger, and the return from game over. A "cube1" costs 5
 * points and raises Ejector speed by a time-based amount while speed is below 0.3. A "Boss" shows
 * the game-over object, saves the score extremes and freezes time. A "Rot" is deactivated with its
 * life reset. While game over is shown, a counter or a click loads the "Interface" scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Del : MonoBehaviour {
	public GameObject over;
	private float time;
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () {
		if(over.activeInHierarchy)
		{
			// The step is a fixed amount per frame rather than deltaTime, so it keeps counting
			// while timeScale is 0. The 0.25 threshold is reached after 250 frames.
			time+=0.001f;
			if(time>=0.25f||Input.GetMouseButtonDown(0))
			{
				Return();
				// Time.timeScale persists across scene loads, so the freeze set at game over is
				// undone here.
				Time.timeScale=1;
                Boss.boss_This.speed = 50;
			}
		}
	}
	void OnTriggerEnter(Collider other)
	{
		Delx(other);
	}
	private void Delx(Collider other)
	{
		if(other.gameObject.tag=="cube1")
		{
			Life.instance.scoreValue-=5;
			Life.instance.score.text=Life.instance.scoreValue+"";
			// Example: at Time.time 300 the speed grows by 300/15000 = 0.02.
			Ejector.ejector.speed+=Ejector.ejector.speed>=0.3f?0:Time.time/15000;
			other.gameObject.SetActive(false);
		}
		else if(other.gameObject.tag=="Boss")
		{
			other.gameObject.SetActive(false);
			over.SetActive(true);
			if(PlayerPrefs.GetInt("ScoreMax")<Life.instance.scoreValue||PlayerPrefs.GetInt("ScoreMax")==0)
			{
				PlayerPrefs.SetInt("ScoreMax",Life.instance.scoreValue);
			}
			if(PlayerPrefs.GetInt("ScoreMin")>Life.instance.scoreValue||PlayerPrefs.GetInt("ScoreMin")==0)
			{
				PlayerPrefs.SetInt("ScoreMin",Life.instance.scoreValue);
			}
			Time.timeScale=0;
		}
		else if(other.gameObject.tag=="Rot")
		{
			other.gameObject.SetActive(false);
			other.gameObject.GetComponent<RotBoss>().life=15;
		}
	}
	private void Return()
	{
		SceneManager.LoadScene("Interface");
	}
}
