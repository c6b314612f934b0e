// Does the engine's part: builds the scene and runs the script named first, a frame an input line.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        Text label = new GameObject("Distance").AddComponent<Text>();
        GameObject obj = new(args[0]);
        MonoBehaviour script = args[0] == "Pedo" ? obj.AddComponent<Pedo>() : obj.AddComponent<Accelerator>();
        script.GetType().GetField("cam").SetValue(script, new GameObject("Camera"));
        Time.deltaTime = 1 / 60f;
        for (string line; (line = Console.ReadLine()) != null;)
        {
            float[] v = Array.ConvertAll(line.Split(), float.Parse);
            Input.acceleration = Input.gyro.userAcceleration = new Vector3(v[0], v[1], v[2]);
            if (v.Length > 3)
            {
                Input.gyro.attitude = new Quaternion(v[3], v[4], v[5], v[6]);
            }
            // Start sees the first reading.
            if (Time.frameCount++ == 0)
            {
                Call(script, "Start");
            }
            Call(script, "Update");
            Console.WriteLine(label.text);
        }
        Call(script, "OnApplicationQuit");
    }

    // The engine calls these private methods by name.
    public static void Call(MonoBehaviour script, string name)
    {
        script.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(script, null);
    }
}
