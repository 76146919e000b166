// A stand-in for Unity's scene manager and frame loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    internal static readonly List<GameObject> Objects = new();
    internal static Action<string> builder;
    static string _next;

    public static void LoadScene(string sceneName) => _next = sceneName;

    internal static void Frame()
    {
        if (_next is { } scene)
        {
            (_next, Time.timeSinceLevelLoad) = (null, 0);
            Objects.Clear();
            builder(scene);
            Send("Start");
        }
        Send("FixedUpdate");
        foreach (var ring in Objects.Select(o => o.GetComponent<Collider2D>()).Where(c => c?.radius > 0))
            foreach (var point in Objects.Where(o => o.GetComponent<Collider2D>()?.radius == 0 && ring.Hits(o.transform.position)))
                Send("OnTriggerEnter2D", point, ring);
        Send("Update");
        Time.time += Time.deltaTime;
        Time.timeSinceLevelLoad += Time.deltaTime;
    }

    internal static void Send(string message, GameObject to = null, params object[] args)
    {
        // Only non-public instance methods are called, unlike Unity, which calls message methods
        // whatever their access.
        foreach (var b in Objects.Where(o => o.activeSelf && (to ?? o) == o).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
            b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(b, args);
    }
}
