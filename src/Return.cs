/*
 * Disables this object once none of the direct children it cached at Start is active in the
 * hierarchy.
 */
using UnityEngine;

public class Return : MonoBehaviour {

	GameObject[] game;
	bool switch_g=true;
	void Start () {
		int a = 0;
		game = new GameObject[transform.childCount];
		foreach (Transform child in transform)
		{
			game[a] = child.gameObject;
			a++;
		}
	}
	void Update () {
		switch_g = true;
		for (int i = 0; i < game.Length; i++)
		{
			if (!game[i].activeInHierarchy && switch_g)
			{
				switch_g = true;
			}
			else 
			{
				// After one active child, switch_g stays false for the rest of the loop, so the
				// parent stays enabled.
				switch_g = false;
			}
		}
		if (switch_g)
		{
			gameObject.SetActive(false);
		}
	}
}
