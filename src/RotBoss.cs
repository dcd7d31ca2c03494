/*
 * Spinning enemy with a shared shield charge count. It spins around Y at a fixed tilt and takes
 * bullet hits while de is true. When its life runs out it places a pooled "RotBoss_Boom",
 * increments the static count shown in the "Count" text, resets its life and deactivates. Defense
 * spends one count to activate the first child of defense if that child is inactive. count is
 * static, so every instance shares the same total.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class RotBoss : MonoBehaviour {
    private Rigidbody rb;
    public int life;
    private static int count=1;
    public GameObject defense;
    public Text Score;
    public bool de = true;

    // Use this for initialization
    void Start()
    {
        life = 15;
        rb = GetComponent<Rigidbody>();
        if(Score==null)
        {
            Score=GameObject.Find("Count").GetComponent<Text>();
        }
        else
        {
            Score.text= count+"";
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The Y angle advances 3000 degrees per second of scaled time.
        rb.rotation = Quaternion.Euler(-50, Time.time*3000, 0);

        // While de is false, a new coroutine starts every frame, and each deactivates the parent
        // after 10 seconds.
        if(!de)
        {
            StartCoroutine(CloseParent(10f));
        }
    }

    //受击事件
    void OnCollisionEnter(Collision collision)
    {
        if (de&&collision.gameObject.tag == "bullet")
        {
            // The post-decrement tests the old value. Starting from 15, hits that see 15..0 only
            // count down, and the 17th hit, which sees -1, destroys the enemy.
            if (life-- < 0)
            {
                GameObject boom = YieldEnemy.instance.Getobj("RotBoss_Boom");
                if (boom != null)
                {
                    boom.transform.position = transform.position;
                    // count rises only when a boom object was available from the pool.
                    count++;
                    // When Score is null it is only looked up here, and the text updates on the
                    // next call.
                    if(Score==null)
                    {
                    Score=GameObject.Find("Count").GetComponent<Text>();
                    }
                    else
                    {
                        Score.text= count+"";
                    }
                    boom.SetActive(true);
                }
                life = 15;
                gameObject.SetActive(false);
            }
        }

    }
    //能量护罩
    public void Defense()
    {
        if(defense!=null&&count>0)
        {
            // Defense returns early if the shield child is already active, so no charge is spent.
            if(!defense.transform.GetChild(0).gameObject.activeInHierarchy)
            {
                defense.transform.GetChild(0).gameObject.SetActive(true);
            }
            else
            {
                return;
            }
            count--;
            if(Score==null)
            {
            Score=GameObject.Find("Count").GetComponent<Text>();
            }
            else
            {
                Score.text= count+"";
            }
        }

    }
    //定时
    private IEnumerator CloseParent(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        // This deactivates the parent object, not this one.
        this.transform.parent.gameObject.SetActive(false);
    }
}
