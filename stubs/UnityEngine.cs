// A plain stand-in for the Unity engine, which can't run here: only what PlayerCarController calls.
global using Vector3 = System.Numerics.Vector3;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public static class Vector3Extensions
{
    extension(Vector3 v)
    {
        public float y => v.Y;
        public float magnitude => v.Length();
        public Vector3 normalized => Vector3.Normalize(v);
    }
}

// Only the yaw, the axis the car turns about.
public struct Quaternion
{
    public float y;
    public static Quaternion Euler(float x, float y, float z) => new() { y = (y % 360 + 360) % 360 };
}

public class Transform
{
    public Vector3 eulerAngles;
    public Vector3 forward => new(MathF.Sin(eulerAngles.Y * MathF.PI / 180), 0, MathF.Cos(eulerAngles.Y * MathF.PI / 180));
}

public class Rigidbody
{
    public float mass;
    public Vector3 velocity;
    public Quaternion rotation;
    /// <summary>
    /// Adds force times deltaTime over mass to the velocity at once, while Unity applies the force
    /// during its next physics step.
    /// </summary>
    public void AddForce(Vector3 force) => velocity += force * Time.deltaTime / mass;
    public void MoveRotation(Quaternion rotation) => this.rotation = rotation;
}

public class WaitForFixedUpdate { }

public class MonoBehaviour
{
    public Transform transform = new();
    public Rigidbody rigidbody;
    public List<IEnumerator> coroutines = [];
    /// <summary>
    /// Returns the rigidbody whatever is asked, and null for types it isn't, unlike Unity's
    /// component lookup.
    /// </summary>
    public T GetComponent<T>() where T : class => rigidbody as T;

    public void StartCoroutine(IEnumerator routine)
    {
        if (routine.MoveNext()) coroutines.Add(routine);
    }

    public void SendMessage(string methodName) => GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
}

public static class Input
{
    public static Dictionary<string, float> axes = [];
    public static HashSet<KeyCode> keys = [];
    public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    public static bool GetKey(KeyCode key) => keys.Contains(key);
}

public static class Time
{
    public static float deltaTime;
}

public enum KeyCode { Space }

public static class Mathf
{
    public static float Abs(float f) => MathF.Abs(f);
    public static float Round(float f) => MathF.Round(f);
    public static float DeltaAngle(float current, float target) => ((target - current) % 360 + 540) % 360 - 180;
    public static float MoveTowardsAngle(float current, float target, float maxDelta) => current + Math.Clamp(DeltaAngle(current, target), -maxDelta, maxDelta);
}
