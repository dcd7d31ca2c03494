/*
 * Holds the shared score and scores objects leaving this trigger. A "cube1" earns 2 plus one point
 * per 100 seconds since Start and slightly lowers Ejector speed. A "Boss" earns 25, shows a pooled
 * "Boom" 10 units above it, lowers Ejector speed further and resets its hit counter. A "Rot" gets
 * its life reset. Each of these objects is deactivated.
 */
using UnityEngine;
using UnityEngine.UI;
public class Life : MonoBehaviour {
	public Text score;
	public static Life instance;
	public int scoreValue;
    //分数采用一个累计之后再显示
	private float startTime;
	// Use this for initialization
	void Start () {
		startTime=Time.time;
		instance=this;
		score.text=scoreValue+"";
	}
	void OnTriggerExit(Collider other)
	{
		Del(other);
	}
	private void Del(Collider other)
	{
		if(other.gameObject.tag=="cube1")
		{
			// The cast applies to the elapsed time before the integer division. Example: 250.7 s
			// becomes 250, divided by 100 gives 2, for 4 points.
			scoreValue+=2+(int)(Time.time-startTime)/100;
			score.text=scoreValue+"";
			// The speed only decreases while it is above 0.08.
			Ejector.ejector.speed-=Ejector.ejector.speed<=0.08f?0:0.0015f;
			other.gameObject.SetActive(false);
		}
		else if(other.gameObject.tag=="Rot")
		{
			other.gameObject.GetComponent<RotBoss>().life=15;
			other.gameObject.SetActive(false);
		}
		else if(other.gameObject.tag=="Boss")
		{
			GameObject boom=YieldEnemy.instance.Getobj("Boom");
			if(boom!=null)
			{
                boom.transform.position = new Vector3(other.gameObject.transform.position.x,other.gameObject.transform.position.y+10,other.gameObject.transform.position.z);
                boom.transform.rotation = other.gameObject.transform.rotation;
				boom.SetActive(true);
			}
			scoreValue+=25;
			score.text=scoreValue+"";
			Ejector.ejector.speed-=Ejector.ejector.speed<=0.08f?0:0.03f;
			// This resets the hit counter so the boss starts with a full counter if it is
			// activated again.
			other.gameObject.GetComponent<Boss_move>().number=60;
			other.gameObject.SetActive(false);
		}
	}
}
