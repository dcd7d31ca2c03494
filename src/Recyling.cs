using UnityEngine;

public class Recyling : MonoBehaviour {
	float timeNew;
	bool a=true;
	public float time;
	Move m;

	void Start () {
		m=gameObject.GetComponent<Move>();
	}

	void Update () {
		TimeRecyling (time);
	}
	public void TimeRecyling(float time)
	{
		if (a)
		{
			// The first frame after each enable records the start time, so the countdown restarts
			// on reuse.
			timeNew = Time.time;
			a = false;
		}
		if (Time.time - timeNew >= time)
		{
			a = true;
			if (m != null)
				m.switch_k = true;
			gameObject.SetActive(false);
		}
	}
}
