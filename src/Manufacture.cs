/*
 * Spawns colored cube groups at a spawn point. Start records the local poses of the marker
 * children under position. Each spawn takes a pooled "Cube" group. Every child of the group gets
 * zero velocity, the pose of the marker with the same index and one shared random color. The group
 * is then activated at the spawn point.
 */
using UnityEngine;

public class Manufacture : MonoBehaviour {
    public GameObject position;
    private float time;
    private Vector3[] position_x;
    private Quaternion[] rotation_x;
    //创建速度
    private float currentTime;
    byte[] color_s;
    Color32 color;
    void Start()
    {
        color_s = new byte[3];
        position_x = new Vector3[10];
        rotation_x = new Quaternion[10];
        int i = 0;
        foreach (Transform child in position.transform)
        {
            // The arrays hold ten entries, matched by child order to the children of each spawned
            // group.
            position_x[i] = child.localPosition;
            rotation_x[i++] = child.localRotation;
        }
    }

 
    void Update()
    {
        if (Time.time > time)
        {
            // The interval uses the previous currentTime. Example: at 10000 s currentTime is 0.5,
            // so the next spawn comes 1.5 s later. The term stops updating once Time.time/20000
            // exceeds 1, so the interval never drops below about 1 s.
            time = Time.time + 2 - currentTime;
            currentTime = Time.time / 20000 > 1 ? currentTime : Time.time / 20000;
            Add();
        }
    }
    //生产方法
    private void Add()
    {
        color_s[0] = (byte)Random.Range(0, 255);
        color_s[1] = (byte)Random.Range(0, 255);
        color_s[2] = (byte)Random.Range(0, 255);
        color = new Color32(color_s[0], color_s[1], color_s[2], 255);

        GameObject group = YieldEnemy.instance.Getobj("Cube");
        int i = 0;
        foreach (Transform child in group.transform)
        {
            child.GetComponent<Rigidbody>().velocity = Vector3.zero;
            child.localPosition = position_x[i];
            child.localRotation = rotation_x[i++];
            child.gameObject.SetActive(true);
            // The color is set after SetActive and before the group is placed; every child shares
            // the same color.
            child.GetComponent<Renderer>().material.color = color;
        }
        group.SetActive(true);
        group.transform.position = position.transform.position;


    }
}
