/*
 * Moves or turns the object every frame in one of several modes chosen by the trans string:
 * forward travel that speeds up slowly over game time, homing at the main camera, spinning, or
 * sliding sideways. Any string that matches no mode falls through to the sideways slide.
 */
using UnityEngine;

public class WidthMove : MonoBehaviour
{
    public float speed;
    public string trans;
    Rigidbody rb;
    public WidthMove widthMove;
    public bool rot=true;
    void Start()
    {
        widthMove = this;
        // rb is only fetched here, and the Assassin and defense modes need a Rigidbody on this
        // same object.
        rb=transform.GetComponent<Rigidbody>();
    }
    // Update is called once per frame
    void Update()
    {
        Animate(trans);
    }
    void Animate(string Trans)
    {
        if(Trans== "Move")
        {
            // The extra speed grows with total game time; for example, speed 5 at 200 seconds
            // gives 5 + 200/20000 = 5.01 units per second.
            transform.Translate(Vector3.forward * Time.deltaTime*(speed+Time.time/20000f));
            if (rot)
            {
                // This tilt is reapplied every frame, so while rot is true it overwrites any other
                // rotation of this object.
                transform.localRotation = Quaternion.Euler(25, 0, 0);
            }
        }
        else if(Trans== "Assassin")
        {
            transform.LookAt(Camera.main.transform);
            // The object turns to face the camera before its velocity is set each frame, so it
            // keeps steering toward the camera.
            rb.velocity = transform.forward *speed;
        }
        else if(Trans== "Rotation")
        {
            if (rot)
            {
                // The angle comes from total time, not from a running sum, so speed is in degrees
                // per second; speed 90 at 2 seconds gives 180 degrees.
                transform.localRotation = Quaternion.Euler(0, speed * Time.time, 0);
            }
            else
            {
                transform.localRotation = Quaternion.Euler(speed * Time.time, 0, 90);
            }
            
        }
       else if (Trans == "defense")
        {
            rb.rotation = Quaternion.Euler(0, Time.time * 1000, 0);
        }
        else if (Trans == "Camera")
        {
            transform.localRotation = Quaternion.Euler(speed * Time.time, 90, 0);
        }
        else 
        {
            // Null and every unmatched value land here and slide the object along its own negative
            // x axis.
            transform.Translate(Vector3.right * Time.deltaTime * -speed);
        }
    }
}
