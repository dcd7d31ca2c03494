/*
 * Fires pooled projectiles from the pos marker on a timer while turning to follow the rocker's
 * horizontal input, and each shot costs one score point. big_RecruitSwitch stops normal firing for
 * five seconds, shows Recruit and deducts 100 points.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;
using System.Collections;
public class Ejector : MonoBehaviour {
	public GameObject pos;               
	public GameObject pr ;               
	float time;                 
	[Tooltip("攻击速度")]
	public float speed;          
	public static Ejector ejector;
	private float rot;
	private bool big_Recruit;     
	public GameObject Recruit;    
	AudioSource music;
	private Ejector() {
		ejector = this;
	}
	private void Start() {
		music=GetComponent<AudioSource>();
	}

	void Update () {
		// An x input of 0.5 gives 45 degrees of yaw.
		rot = Rocker.rocker.v2.x*90;
		transform.rotation = Quaternion.Euler(0,rot,0);

		if (Time.time >= time&&!big_Recruit) {
			// A negative score adds 0.001 s per point to the delay: a speed of 0.5 with a score of
			// -200 waits 0.7 s.
			time = Time.time + speed+(Life.instance.scoreValue<0? Mathf.Abs(Life.instance.scoreValue)*0.001f:0);
			GameObject obj = YieldButtle.instance.GetPooledObject ();

			if (obj != null) { 
				obj.transform.position = pos.transform.position;
				obj.transform.rotation = pos.transform.rotation;
				music.Play ();
				obj.SetActive (true);
				Life.instance.scoreValue--;  
				Life.instance.score.text = Life.instance.scoreValue+"";
			}
		}
	}
	public void big_RecruitSwitch(){
		if(!big_Recruit){ 
			big_Recruit=true;
			// Calls are ignored while the five-second burst is already running.
			Life.instance.scoreValue-=100;     
			Recruit.SetActive(true);
			StartCoroutine (EndBigRecruit());
		}
	}
	IEnumerator EndBigRecruit(){
		yield return new WaitForSeconds (5);
		Recruit.SetActive(false);
		big_Recruit=false;
	}
}
