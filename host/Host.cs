// The host does Unity's part: builds the scenes, plays frames, takes typed lines.
using System;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    static string _scene;

    /// <summary>
    /// Clears saved values and queues the menu; the empty Type then plays one frame, which builds
    /// it.
    /// </summary>
    public static string Start()
    {
        PlayerPrefs.Values.Clear();
        SceneManager.builder = Build;
        SceneManager.LoadScene("MainMenu");
        return Type("");
    }

    static void Main()
    {
        Console.WriteLine(Start());
        for (string line; (line = Console.ReadLine()) != null;)
            Console.WriteLine(Type(line));
    }

    /// <summary>
    /// The first word is invoked as a public method declared on the scene's behaviour before any
    /// frame plays, so a scene it loads is built on the first frame; the rest of the line gives the
    /// frame count, one when absent, so "left 10" holds the axis at -1 for ten frames.
    /// </summary>
    public static string Type(string line)
    {
        var word = line.Split(' ')[0];
        var owner = GameObject.Find(_scene)?.GetComponent<MonoBehaviour>();
        owner?.GetType().GetMethod(word, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)?.Invoke(owner, null);
        Input.axis = word == "left" ? -1 : word == "right" ? 1 : 0;
        for (var i = int.TryParse(line[word.Length..], out var n) ? n : 1; i > 0; i--)
            SceneManager.Frame();
        return string.Join(" | ", SceneManager.Objects.Where(o => o.activeSelf).Select(Show));
    }

    /// <summary>
    /// Checks go in order, so any object with a text shows as text; a ring at rotation 350 with a
    /// 60 degree gap shows "open 350-50".
    /// </summary>
    static string Show(GameObject o) =>
        o.GetComponent<TextMeshProUGUI>() is { } text ? $"{o.name} {text.text}"
        : o.GetComponent<Camera>() is { } cam ? $"background {cam.backgroundColor}"
        : o.name == "player" ? $"player at {Mathf.Degrees(o.transform.position):0}"
        : o.GetComponent<Rigidbody2D>() is { rotation: var from } && o.GetComponent<Collider2D>() is { } ring
            ? $"obstacle {ring.radius * o.transform.localScale.x:0.0} open {from:0}-{(from + ring.open) % 360:0}"
        : o.name;

    static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    /// <summary>
    /// Runs on the frame after a LoadScene, once the old objects are cleared; the menu, stats and
    /// game over behaviours take their scene's name so that Type finds them.
    /// </summary>
    static void Build(string scene)
    {
        _scene = scene;
        if (scene == "MainMenu")
            Add<MainMenu>(scene).cam = Add<Camera>("camera");
        if (scene == "Stats")
        {
            var stats = Add<Stats>(scene);
            stats.highScoreText = Add<TextMeshProUGUI>("best");
            stats.numberOfGamesText = Add<TextMeshProUGUI>("games");
        }
        if (scene == "GameOver")
        {
            var over = Add<GameOver>(scene);
            over.scoreText = Add<TextMeshProUGUI>("score");
            (over.highScoreImage = Add<Image>("new best")).gameObject.activeSelf = false;
        }
        if (scene != "Game")
            return;
        var manager = Add<GameManager>("GameManager");
        manager.cam = Add<Camera>("camera");
        manager.countdownText = Add<TextMeshProUGUI>("countdown");
        (manager.scoreText = Add<TextMeshProUGUI>("score")).gameObject.activeSelf = false;
        var prefab = manager.hexagonPrefab = new GameObject("hexagon") { tag = "Obstacle" };
        // Taken out of the object list, the prefab is never shown, sent messages or hit-tested.
        SceneManager.Objects.Remove(prefab);
        prefab.AddComponent<Hexagon>().rb = prefab.AddComponent<Rigidbody2D>();
        var ring = prefab.AddComponent<Collider2D>();
        (ring.radius, ring.open) = (0.5f, 60);
        // Radius 0 makes the player a point that rings test against; (0, 1) is at 90 degrees.
        Add<Player>("player").gameObject.AddComponent<Collider2D>().transform.position = new Vector3(0, 1, 0);
    }
}
