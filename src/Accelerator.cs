/*
 * Moves this object along z from the accelerometer, measured against the tilt captured when Start
 * runs. Start caches the "Distance" label and builds the calibration matrix before any Update
 * reads it. Each Update tracks the extremes of the acceleration magnitude. Every tenth frame it
 * adds calibrated z to an accumulated offset. It then places the object at the negated offset and
 * writes diagnostics to the label.
 */
using UnityEngine;
using UnityEngine.UI;

public class Accelerator : MonoBehaviour {

    private Text txt;
    public GameObject cam;
    Vector3 dir;

    /// <summary>
    /// Inverse rotation that maps the reading taken at calibration onto the Vector3.back direction.
    /// </summary>
    Matrix4x4 calibrationMatrix;
    Vector3 wantedDeadZone = Vector3.zero;

    Vector3 _InputDir;
    /// <summary>
    /// min and max start at zero, so min never rises above 0 and max never falls below 0.
    /// </summary>
    float activator, magnitude, min, max;

    private void Start()
    {
        txt = GameObject.Find("Distance").GetComponent<Text>();

        dir = Vector3.zero;

        calibrateAccelerometer();
    }

    private void Update()
    {
        // Input.acceleration is in g, so a device at rest gives roughly zero here.
        magnitude = Input.acceleration.magnitude - 1f;
        if (magnitude < min)
        {
            min = magnitude;
        }
        if (magnitude > max)
        {
            max = magnitude;
        }



        if (Time.frameCount % 10 == 0)
        {
            _InputDir = getAccelerometer(Input.acceleration);
            
            // Dead zone: calibrated z in (-0.5, 0.5] is ignored.
            if (_InputDir.z <= -0.5f || _InputDir.z > 0.5f)
            {
                dir.z += _InputDir.z;
            }
        }
        
            


        // Position is rebuilt from the offset each frame, so dir.z = 3 puts the object at z = -3.
        transform.position = -dir;

        txt.text = "Z: " + Input.acceleration.z + " | Distance: " + Vector3.Distance(cam.transform.position, transform.position) + " | Min: " + min + " | Max: " + max;
    }

    void calibrateAccelerometer()
    {
        wantedDeadZone = Input.acceleration;
        Quaternion rotateQuaternion = Quaternion.FromToRotation(Vector3.back, wantedDeadZone);
        //create identity matrix ... rotate our matrix to match up with down vec
        Matrix4x4 matrix = Matrix4x4.TRS(Vector3.zero, rotateQuaternion, Vector3.one);
        //get the inverse of the matrix
        calibrationMatrix = matrix.inverse;
    }

    Vector3 getAccelerometer(Vector3 acceleration)
    {
        return calibrationMatrix.MultiplyVector(acceleration);
    }
}
