/*
 * Steers the menu bullet through a chain of targets. It starts at buttle's position aimed at set.
 * The first hit on AboutUs retargets it to exit, and a hit on Exit retargets it to camear and
 * enlarges it. A hit on the object named "camera" loads the "Loading" scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class JoinGame : MonoBehaviour
{
    public GameObject set;
    public GameObject exit;
    public GameObject camear;
    public GameObject buttle;
    // Use this for initialization
    void Start () {
		currentGame=set;
		transform.localPosition=buttle.transform.position;
		rb=GetComponent<Rigidbody>();
	}
	private Rigidbody rb;
	private GameObject currentGame;
	private int count;
	// Update is called once per frame
	void Update () {
		
		// Re-aiming every frame keeps the velocity below pointed at the current target.
		transform.LookAt(currentGame.transform);
		// About 58 units per second.
		rb.velocity=transform.forward*3500/60f;
	}
	void OnCollisionEnter(Collision collision)
	{
		if(collision.gameObject.name=="camera")
		{
			 SceneManager.LoadScene("Loading");
		}
		if(collision.gameObject.name=="AboutUs"&&count==0)
		{
			currentGame=exit;
			// count stops a second AboutUs collision from retargeting again.
			count++;
		}
		if(collision.gameObject.name=="Exit")
		{
			currentGame=camear;
			transform.localScale=new Vector3(10,10,10);
		}
	}
}
