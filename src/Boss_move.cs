/*
 * Moves a boss forward at 2 units per second and counts hits on it. Every bullet collision or
 * bullet particle collision decrements number. When number runs out, the boss resets the counter,
 * may raise the shared Ejector speed, places a pooled "Boom" at its pose and deactivates itself.
 */
using UnityEngine;

public class Boss_move : MonoBehaviour {
    public int number;
    // Use this for initialization
    void Start()
    {
        number = 60;
    }

    // Update is called once per frame
    void Update()
    {

        transform.Translate(Vector3.forward * Time.deltaTime * 2);

    }
    void OnCollisionEnter(Collision collision)
    {

        if (collision.gameObject.tag == "bullet")
        {
            // The post-decrement tests the old value. Starting from 60, the hits that see 60..1
            // only count down, and the 61st hit, which sees 0, destroys the boss.
            if (number-- <= 0)
            {
                number = 60;
                // Speed grows by 0.01 only while it is above 0.08; at or below 0.08 it stays
                // unchanged.
                Ejector.ejector.speed += Ejector.ejector.speed <= 0.08f ? 0 : 0.01f;
                GameObject boom = YieldEnemy.instance.Getobj("Boom");
                if (boom != null)
                {
                    boom.transform.position = transform.position;
                    boom.transform.rotation = transform.rotation;
                    boom.SetActive(true);
                }
                gameObject.SetActive(false);
            }
        }

    }
    void OnParticleCollision(GameObject other)
    {
        if (other.tag == "bullet")
        {
            if (number-- <= 0)
            {
                number = 60;
                Ejector.ejector.speed += Ejector.ejector.speed <= 0.08f ? 0 : 0.01f;
                GameObject boom = YieldEnemy.instance.Getobj("Boom");
                if (boom != null)
                {
                    boom.transform.position = transform.position;
                    boom.transform.rotation = transform.rotation;
                    boom.SetActive(true);
                }
                gameObject.SetActive(false);
            }
        }
    }

}
