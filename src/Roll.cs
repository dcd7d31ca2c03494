/*
 * Scrolls this renderer's texture vertically and provides the pause-menu actions. Stop shows the
 * settings panel and freezes time. Stop_Return hides the panel, resumes time and applies the
 * slider as global volume. Exit_Game and Go_Home first save the score extremes through Score, and
 * Go_Home restores the time scale before loading "Interface".
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Roll : MonoBehaviour {

    private Renderer rend;
    public GameObject Set;
    public Slider Sound;
	// Use this for initialization
	void Start () 
    {
        rend = GetComponent<Renderer>();
        
	}
	
	// Update is called once per frame
	void Update () 
    {
        // The offset grows by 1 every 25 seconds. Time.time is scaled, so scrolling halts while
        // paused.
        rend.material.SetTextureOffset("_MainTex", new Vector2(0, Time.time / 25));
	}

    private bool stopSwitch = true;
    //暂停
    public void Stop()
    {
        // stopSwitch stays false until Stop_Return runs, so repeated Stop calls have no further
        // effect.
        if(stopSwitch)
        {
            Set.SetActive(true);
            stopSwitch = false;
            Time.timeScale = 0;
        }
    }

    //继续
    public void Stop_Return()
    {
        Set.SetActive(false);
        stopSwitch = true;
        Time.timeScale = 1;
        // Example: a slider value of 50 sets the volume to 0.5.
        AudioListener.volume=Sound.value/100;
    }

    //退出游戏
    public void Exit_Game()
    {
        Score();
        Application.Quit();
    }

    public void Go_Home()
    {
        Time.timeScale = 1;	
        Score();
		SceneManager.LoadScene("Interface");
    }

    public void Score()
    {
        // A stored 0 counts as unset, so either key takes the current score if it was never saved.
        if (PlayerPrefs.GetInt("ScoreMax") < Life.instance.scoreValue||PlayerPrefs.GetInt("ScoreMax")==0)
        {
            PlayerPrefs.SetInt("ScoreMax", Life.instance.scoreValue);
        }
        if (PlayerPrefs.GetInt("ScoreMin") > Life.instance.scoreValue||PlayerPrefs.GetInt("ScoreMin")==0)
        {
            PlayerPrefs.SetInt("ScoreMin", Life.instance.scoreValue);
        }
    }

}
