/*
 * Steps this object in x and z from the gyro's user acceleration, scaled by the device's z
 * rotation. Start enables the gyro, optionally finds the label and sets a starting position. Each
 * Update adds one step to the position, shows diagnostics when the label exists, then clears the
 * step. On quit the gyro is turned off.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pedo : MonoBehaviour
{

    Text txt;
    Vector3 dir;
    Vector3 orientation;
    public GameObject cam;

    public float speed = 10;

    void Start()
    {

        // activate gyro
        if (!Input.gyro.enabled)
            Input.gyro.enabled = true;

        Input.gyro.updateInterval = 0.1f;

        if (GameObject.Find("Distance") != null)
        {
            txt = GameObject.Find("Distance").GetComponent<Text>();
        }
        dir = Vector3.zero;


        transform.position = new Vector3(0, 0, 2.48f);

    }

    void Update()
    {

        // ToEulerAngles yields radians, which Mathf.Sin and Mathf.Cos expect.
        orientation = Input.gyro.attitude.ToEulerAngles();

        dir.x = -(GetAccelerationX() * Mathf.Sin(orientation.z)) * Time.deltaTime * speed;
        // Example: speed 10, deltaTime 0.02, userAcceleration.z 0.3, orientation.z 0 gives 0.3 * 1
        // * 0.02 * 10 = 0.06.
        dir.z = GetAccelerationZ() * Mathf.Cos(orientation.z) * Time.deltaTime * speed;

        transform.position += dir;

        if (txt != null)
        {
            txt.text = "Distance: " + Vector3.Distance(cam.transform.position, transform.position).ToString() + " | Dir: " + dir.ToString() + " | Angle: " + orientation;
        }
        // Cleared so the next frame's step starts from zero.
        dir = Vector3.zero;
    }




    void OnApplicationQuit()
    {
        Input.gyro.enabled = false;
    }


    /// <summary>
    /// Returns z user acceleration, or 0 when it lies within ±delta inclusive; 0.15 passes, 0.1
    /// gives 0.
    /// </summary>
    float GetAccelerationZ(float delta = 0.12f)
    {
        float result = Input.gyro.userAcceleration.z;

        if (result < -delta || result > delta)
        {
            return result;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Same ±delta dead zone as GetAccelerationZ, on the x axis.
    /// </summary>
    float GetAccelerationX(float delta = 0.12f)
    {
        float result = Input.gyro.userAcceleration.x;

        if (result < -delta || result > delta)
        {
            return result;
        }
        else
        {
            return 0;
        }
    }
}
