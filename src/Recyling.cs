/*
 * Deactivates its object time seconds after its first Update, and sets Move's switch_k first when
 * a Move is attached.
 */
using UnityEngine;

public class Recyling : MonoBehaviour {
	float timeNew;
	bool restart=true;
	public float time;
	Move move;

	void Start () {
		move=gameObject.GetComponent<Move>();
	}

	void Update () {
		TimeRecyling (time);
	}
	public void TimeRecyling(float time)
	{
		if (restart)
		{
			timeNew = Time.time;
			restart = false;
		}
		if (Time.time - timeNew >= time)
		{
			// Resetting restart makes the timer start again the next time the object is
			// reactivated.
			restart = true;
			if (move != null)
				move.switch_k = true;
			gameObject.SetActive(false);
		}
	}
}
