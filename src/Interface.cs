/*
 * Runs the main menu. Start shows the saved best and lowest scores and positions the Exit, AboutUs
 * and Play objects from this RectTransform's size. Each frame, a ray from the mouse position picks
 * a menu object by name, with no click required. Play activates the bullet object once, AboutUs
 * shows its panel, and Exit enables its WidthMove and quits after one second. switch_In makes Play
 * and Exit single-use and mutually exclusive.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class Interface : MonoBehaviour {
	public GameObject Play;//开始
	public GameObject Play_bullet;//子弹
	public GameObject Exit;//退出游戏
	public GameObject AboutUs;//关于我们
	private Ray mouse;
	private RaycastHit hit;
	public Text Score_Max;
	public Text Score_Min;
	public GameObject aboutUs;
	private bool switch_In=true;
    // Use this for initialization
    void Start() {
		Score_Max.text = PlayerPrefs.GetInt("ScoreMax")+"";
        Score_Min.text = PlayerPrefs.GetInt("ScoreMin") + "";
		// Example: a rect of 1000 by 500 puts Exit at (-300, -100, -26).
		Exit.transform.localPosition=new Vector3(gameObject.GetComponent<RectTransform>().rect.width/10*-3,gameObject.GetComponent<RectTransform>().rect.height/-5,-26);
		// x is width/-50 and y is height/8, so a 1000 by 500 rect gives (-20, 62.5).
		AboutUs.transform.localPosition=new Vector3(gameObject.GetComponent<RectTransform>().rect.width/10/-5,gameObject.GetComponent<RectTransform>().rect.height/2/4,-26);
		Play.transform.localPosition = new Vector3(gameObject.GetComponent<RectTransform>().rect.width/3.5f,gameObject.GetComponent<RectTransform>().rect.height/400,-26);
		
	}

    // Update is called once per frame
    void Update()
    {
		mouse=Camera.main.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast(mouse,out hit))
		{
			if(hit.collider.gameObject.name==Play.name && switch_In)
			{
				Play_bullet.SetActive(true);
				switch_In=false;
			}
			else if(hit.collider.gameObject.name==AboutUs.name)
			{
				if(aboutUs!=null)
				{
					aboutUs.SetActive(true);
				}
			}
			else if(hit.collider.gameObject.name==Exit.name && switch_In)
			{
				switch_In=false;
				Exit.GetComponent<WidthMove>().enabled=true;
				StartCoroutine(exit());
			}
		}
    }
	/// <summary>
	/// The one-second delay lets the Exit object's WidthMove run before the application quits.
	/// </summary>
	private IEnumerator exit()
	{
		yield return new WaitForSeconds(1);
		Application.Quit();
	}
	public void AboutUs_Set()
	{
		aboutUs.SetActive(false);
	}
}
