/*
 * Spawns pooled enemies on timers. Assassins arrive in batches of 0 to 3 at random intervals. A
 * "Boss" appears on a timer whose interval starts at 50, shrinks by 5 per spawn and is
 * re-randomized once it reaches 5. A "RotBoss" spawns on a separate random timer. Each boss spawn
 * places its appearance effect, and each "Boss" timer tick also updates the saved best and lowest
 * scores. The constructor publishes the instance in a static field, which Del uses to reset speed.
 */
using UnityEngine;

public class Boss : MonoBehaviour {
    private float time;
    private float Assassin_Time;
    public GameObject boss;
  

    public float speed;
    void Start()
    {
        // The first assassin batch is due within 0 to 4 seconds of Start.
        Assassin_Time = Random.Range(0, 5) + Time.time;
        speed = 50f;
		time=50+Time.time;
		rotBossTime=Time.time+Random.Range(5,30);
    }

	// Update is called once per frame
	void Update () {


         if (Time.time > Assassin_Time)
        {
            // The integer range excludes 4, so a batch has 0 to 3 assassins.
            int Assassin_Num = Random.Range(0, 4);
            Assassin_Time = Random.Range(5, 30) + Time.time;
            for (int i = 0; i < Assassin_Num; i++)
            {
                GameObject Assassin = YieldEnemy.instance.Getobj("Assassin");
                if (Assassin != null)
               {
                    Assassin.transform.position = new Vector3(Random.Range(-5, 17), 3, Random.Range(8, 1));
                    Assassin.SetActive(true);
                }
            }
        }

		if(Time.time>=time)
		{
            if (speed<= 5)
            {
                speed = Random.Range(5, 20);
            }
            // Trace: speed 50 gives the first spawn at 50 s, then speed becomes 45 and the next
            // spawn comes 45 s later, and so on down to 5. The next tick draws 5..19, for example
            // 12, which drops to 7.
            speed -= speed > 5 ? 5 : 0;
			time=Time.time+speed;
            GameObject boss=YieldEnemy.instance.Getobj("Boss");
			if(boss!=null)
			{
				boss.transform.position=new Vector3(Random.Range(-5,17),8,Random.Range(8,1));
                Boss_Appear(boss, "ZBoss_Appear");
				boss.SetActive(true);
			}
			// A stored 0 counts as unset, so the first saved score is accepted whatever its value.
			if(PlayerPrefs.GetInt("ScoreMax")<Life.instance.scoreValue||PlayerPrefs.GetInt("ScoreMax")==0)
			{
				PlayerPrefs.SetInt("ScoreMax",Life.instance.scoreValue);
			}
			if(PlayerPrefs.GetInt("ScoreMin")>Life.instance.scoreValue||PlayerPrefs.GetInt("ScoreMin")==0)
			{
				PlayerPrefs.SetInt("ScoreMin",Life.instance.scoreValue);
			}
		}
        if(Time.time>=rotBossTime)
        {
            rotBossTime=Time.time+Random.Range(5,30);
			GameObject boss=YieldEnemy.instance.Getobj("RotBoss");
			if(boss!=null)
			{
				boss.transform.position=new Vector3(Random.Range(-5,17),8,Random.Range(8,1));
                Boss_Appear(boss,"Boss_Appear");
				boss.SetActive(true);
			}
        }
	}
	private float rotBossTime;

	public static Boss boss_This;
	Boss()
	{
		boss_This=this;
	}
    private void Boss_Appear(GameObject boss,string name)
    {
        GameObject appear = YieldEnemy.instance.Getobj(name);
        if (appear != null)
        {
            appear.transform.position = boss.transform.position;
            appear.SetActive(true);
        }
    }
}
