// A stand-in for the Unity engine: only what src/ and host/ call.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
    public static readonly Vector3 zero, one = new(1, 1, 1), forward = new(0, 0, 1);
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
}

public struct Quaternion { public static readonly Quaternion identity; }

public struct Color
{
    public float r, g, b;

    public static Color HSVToRGB(float H, float S, float V, bool hdr)
    {
        float Channel(float n) => V - V * S * Math.Clamp(2 - Math.Abs((n + H * 6) % 6 - 2), 0, 1);
        return new Color { r = Channel(5), g = Channel(3), b = Channel(1) };
    }

    public override string ToString() => $"#{(int)(r * 255 + .5f):X2}{(int)(g * 255 + .5f):X2}{(int)(b * 255 + .5f):X2}";
}

public static class Mathf
{
    public static float Repeat(float t, float length) => t - MathF.Floor(t / length) * length;
    public static int FloorToInt(float f) => (int)MathF.Floor(f);
    internal static float Degrees(Vector3 v) => Repeat(MathF.Atan2(v.y, v.x) * 180 / MathF.PI, 360);
}

public static class Time
{
    public static float time, timeSinceLevelLoad;
    /// <summary>
    /// A fixed step per frame, unlike Unity, where deltaTime varies with frame time.
    /// </summary>
    public const float deltaTime = 0.02f;
}

public static class Random
{
    public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min);
}

public static class Input
{
    internal static float axis;
    /// <summary>
    /// The axis name is ignored; Unity reads the named axis.
    /// </summary>
    public static float GetAxisRaw(string axisName) => axis;
}

public static class PlayerPrefs
{
    internal static readonly Dictionary<string, float> Values = new();
    public static float GetFloat(string key, float defaultValue) => Values.GetValueOrDefault(key, defaultValue);
    public static void SetFloat(string key, float value) => Values[key] = value;
    public static int GetInt(string key, int defaultValue) => (int)GetFloat(key, defaultValue);
    public static void SetInt(string key, int value) => Values[key] = value;
}

public class Object
{
    /// <summary>
    /// Returns nothing and calls Start at once, unlike Unity, which returns the copy and calls
    /// Start later, before its first Update.
    /// </summary>
    public static void Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject(original.name) { tag = original.tag, components = original.components.Select(c => (Component)c.MemberwiseClone()).ToList() };
        foreach (var c in copy.components)
        {
            c.gameObject = copy;
            foreach (var field in c.GetType().GetFields())
                if (original.components.IndexOf(field.GetValue(c) as Component) is var i and >= 0)
                    field.SetValue(c, copy.components[i]);
        }
        copy.transform.position = position;
        SceneManager.Send("Start", copy);
    }

    /// <summary>
    /// Removes at once; Unity delays destruction until after the current Update loop.
    /// </summary>
    public static void Destroy(GameObject obj) => SceneManager.Objects.Remove(obj);
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
}

public class MonoBehaviour : Component { }

public class Camera : Component { public Color backgroundColor; }

public class Rigidbody2D : Component { public float rotation; }

public class Transform : Component
{
    public Vector3 position, localScale = Vector3.one;

    /// <summary>
    /// The axis is ignored and the turn is always in the x-y plane; Unity uses the given axis and
    /// also turns the rotation.
    /// </summary>
    public void RotateAround(Vector3 point, Vector3 axis, float angle)
    {
        float a = angle * MathF.PI / 180, cos = MathF.Cos(a), sin = MathF.Sin(a);
        var d = position - point;
        position = new Vector3(point.x + d.x * cos - d.y * sin, point.y + d.x * sin + d.y * cos, position.z);
    }
}

public class Collider2D : Component
{
    // A point, or a ring of radius * localScale.x open `open` degrees on from the rotation
    public float radius, open;

    internal bool Hits(Vector3 point)
    {
        var d = point - transform.position;
        return MathF.Abs(MathF.Sqrt(d.x * d.x + d.y * d.y) - radius * transform.localScale.x) <= 0.1f
            && Mathf.Repeat(Mathf.Degrees(d) - gameObject.GetComponent<Rigidbody2D>().rotation, 360) >= open;
    }
}

public class GameObject : Object
{
    public string name, tag;
    public bool activeSelf = true;
    internal List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        AddComponent<Transform>();
        SceneManager.Objects.Add(this);
    }

    public Transform transform => GetComponent<Transform>();
    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public bool CompareTag(string tag) => this.tag == tag;
    public static GameObject Find(string name) => SceneManager.Objects.Find(o => o.activeSelf && o.name == name);

    public T AddComponent<T>() where T : Component, new()
    {
        components.Add(new T { gameObject = this });
        return (T)components[^1];
    }
}
