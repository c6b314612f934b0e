// A stand-in for the Unity engine: only the members that src/ and example/ call.
using System;
using System.Collections.Generic;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector3(float x, float y, float z)
    {
        public float x = x, y = y, z = z;

        public static Vector3 zero => default;
        public static Vector3 one => new(1, 1, 1);
        public static Vector3 back => new(0, 0, -1);
        public float magnitude => ((N.Vector3)this).Length();
        public static Vector3 operator -(Vector3 a) => -(N.Vector3)a;
        public static Vector3 operator +(Vector3 a, Vector3 b) => (N.Vector3)a + (N.Vector3)b;
        public static float Distance(Vector3 a, Vector3 b) => N.Vector3.Distance(a, b);
        public static implicit operator N.Vector3(Vector3 v) => new N.Vector3(v.x, v.y, v.z);
        public static implicit operator Vector3(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
        public override string ToString() => $"({x}, {y}, {z})";
    }

    public struct Quaternion(float x, float y, float z, float w)
    {
        internal N.Quaternion q = new(x, y, z, w);

        // Opposite directions turn half way about an axis at right angles to them.
        public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection)
        {
            N.Vector3 from = N.Vector3.Normalize(fromDirection), to = N.Vector3.Normalize(toDirection);
            float w = 1 + N.Vector3.Dot(from, to);
            N.Vector3 axis = N.Vector3.Cross(from, w > 1e-6f ? to : MathF.Abs(from.X) < 0.9f ? N.Vector3.UnitX : N.Vector3.UnitY);
            return new Quaternion { q = N.Quaternion.Normalize(new N.Quaternion(axis, w)) };
        }

        // In radians, for Unity's order: about z, then x, then y.
        public Vector3 ToEulerAngles()
        {
            float x = q.X, y = q.Y, z = q.Z, w = q.W;
            return new Vector3(MathF.Asin(2 * (w * x - y * z)),
                MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y)),
                MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z)));
        }
    }

    public struct Matrix4x4
    {
        N.Matrix4x4 m;

        public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) =>
            new Matrix4x4 { m = N.Matrix4x4.CreateScale(s) * N.Matrix4x4.CreateFromQuaternion(q.q) * N.Matrix4x4.CreateTranslation(pos) };

        public Matrix4x4 inverse
        {
            get
            {
                N.Matrix4x4.Invert(m, out N.Matrix4x4 result);
                return new Matrix4x4 { m = result };
            }
        }

        public Vector3 MultiplyVector(Vector3 vector) => N.Vector3.TransformNormal(vector, m);
    }

    public static class Mathf
    {
        public static float Sin(float f) => MathF.Sin(f);
        public static float Cos(float f) => MathF.Cos(f);
    }

    public class Gyroscope
    {
        public bool enabled;
        public float updateInterval;
        public Quaternion attitude;
        public Vector3 userAcceleration;
    }

    public static class Input
    {
        public static Vector3 acceleration;
        public static Gyroscope gyro = new();
    }

    public static class Time
    {
        /// <summary>
        /// Unlike Unity, where Time, Input and the gyroscope expose read-only or engine-filled
        /// values, these are plain writable fields that the caller sets before each frame.
        /// </summary>
        public static int frameCount;
        public static float deltaTime;
    }

    public class GameObject
    {
        static List<GameObject> all = new();
        List<Component> components = new();
        public string name;
        public Transform transform = new();

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
        }

        public static GameObject Find(string name) => all.Find(o => o.name == name);

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    /// <summary>
    /// Unlike Unity, nothing here runs a frame loop or calls Start, Update or OnApplicationQuit;
    /// callers invoke those methods by name through reflection.
    /// </summary>
    public class MonoBehaviour : Component
    {
    }

    public class Transform
    {
        public Vector3 position;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
