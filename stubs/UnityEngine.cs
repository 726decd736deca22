// Stand-in for the Unity engine, with Application.RunFrame for the host's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;

namespace UnityEngine;

public class Object
{
    public string name;

    // Destroys the object and its children at once.
    public static void Destroy(GameObject gameObject)
    {
        gameObject.SetActive(false);
        GameObject.all.Remove(gameObject);
        gameObject.transform.children.ForEach(child => Destroy(child.gameObject));
    }

    /// <summary>
    /// Does nothing here; in Unity it keeps the object from being destroyed when a new scene loads.
    /// </summary>
    public static void DontDestroyOnLoad(Object target) { }

    public static T[] FindObjectsOfType<T>() => GameObject.all.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToArray();
}

public class Transform
{
    internal GameObject gameObject;
    internal List<Transform> children = new List<Transform>();
    public Vector2 position;

    public Transform parent
    {
        // Only adds to the new parent's children: the old parent keeps it too and there is no
        // getter, unlike Unity, which moves the object.
        set => value.children.Add(this);
    }
}

public class GameObject : Object
{
    internal static List<GameObject> all = new List<GameObject>();
    internal List<Component> components = new List<Component>();
    public readonly Transform transform = new Transform();
    public bool activeSelf = true;

    public GameObject(string name)
    {
        this.name = name;
        transform.gameObject = this;
        all.Add(this);
    }

    public static GameObject Find(string name) => all.FirstOrDefault(o => o.activeSelf && o.name == name);

    public void SetActive(bool value) => activeSelf = value;

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

    // Adds what [RequireComponent] names first, then runs Awake.
    private Component AddComponent(Type type)
    {
        foreach (RequireComponent require in type.GetCustomAttributes<RequireComponent>())
        {
            if (!components.Any(require.type.IsInstanceOfType))
            {
                AddComponent(require.type);
            }
        }
        Component component = (Component)Activator.CreateInstance(type);
        component.gameObject = this;
        components.Add(component);
        // Awake runs here even when the object is inactive, unlike Unity, which waits until the
        // object is activated.
        component.Call("Awake");
        return component;
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();

    // This object first, then its active children.
    public T GetComponentInChildren<T>() where T : Component => InChildren<T>(gameObject);

    private static T InChildren<T>(GameObject o) where T : Component
    {
        return o.GetComponent<T>() ?? o.transform.children.Where(c => c.gameObject.activeSelf).Select(c => InChildren<T>(c.gameObject)).FirstOrDefault(found => found != null);
    }

    /// <summary>
    /// Only non-public instance methods are found, so a public Awake, Start or Update is never
    /// called here, while Unity calls them whatever their access.
    /// </summary>
    internal void Call(string method) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, null);
}

public class MonoBehaviour : Component
{
    internal bool started;
    // Each coroutine with the scaled time it goes on at.
    internal Dictionary<IEnumerator, float> coroutines = new Dictionary<IEnumerator, float>();

    // Runs the routine to its first yield at once.
    public void StartCoroutine(IEnumerator routine) => Step(routine);

    public void StopAllCoroutines() => coroutines.Clear();

    public static void print(object message) => Console.WriteLine(message);

    internal void Step(IEnumerator routine)
    {
        if (routine.MoveNext())
        {
            coroutines[routine] = Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
        }
        else
        {
            coroutines.Remove(routine);
        }
    }
}

public record WaitForSeconds(float seconds);

public static class Time
{
    public static float time;
    public static float timeScale = 1;
}

/// <summary>
/// Only three keys exist here, unlike Unity's full KeyCode, so parsing any other key name fails.
/// </summary>
public enum KeyCode { A, O, P }

public static class Input
{
    internal static KeyCode[] keysDown;

    public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
}

public static class Application
{
    // A per-user folder; tests may point it elsewhere.
    public static string persistentDataPath
    {
        get => Directory.CreateDirectory(field).FullName;
        set;
    } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TowerGame");

    // The host's part: a frame with the keys pressed in it. Start once, Update, then the
    // coroutines whose wait is over.
    public static void RunFrame(float deltaTime, params KeyCode[] keys)
    {
        Time.time += deltaTime * Time.timeScale;
        Input.keysDown = keys;
        MonoBehaviour[] behaviours = Object.FindObjectsOfType<MonoBehaviour>();
        foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started && b.gameObject.activeSelf))
        {
            behaviour.started = true;
            behaviour.Call("Start");
        }
        foreach (MonoBehaviour behaviour in behaviours.Where(b => b.gameObject.activeSelf))
        {
            behaviour.Call("Update");
        }
        foreach (MonoBehaviour behaviour in behaviours.Where(b => b.gameObject.activeSelf))
        {
            behaviour.coroutines.Where(c => c.Value <= Time.time).Select(c => c.Key).ToList().ForEach(behaviour.Step);
        }
    }
}

// Each key kept in a file of its name under Application.persistentDataPath.
public static class PlayerPrefs
{
    public static int GetInt(string key, int defaultValue)
    {
        string path = Path.Combine(Application.persistentDataPath, key);
        return File.Exists(path) ? int.Parse(File.ReadAllText(path)) : defaultValue;
    }

    public static void SetInt(string key, int value) => File.WriteAllText(Path.Combine(Application.persistentDataPath, key), value.ToString());
}

// Reads Resources/<path>.* beside the program; null when there is none.
public static class Resources
{
    public static T Load<T>(string path) where T : TextAsset
    {
        DirectoryInfo folder = new DirectoryInfo(Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path)));
        FileInfo file = folder.Exists ? folder.GetFiles(Path.GetFileName(path) + ".*").FirstOrDefault() : null;
        return file == null ? null : (T)new TextAsset(File.ReadAllText(file.FullName));
    }
}

public record TextAsset(string text);

public static class JsonUtility
{
    public static T FromJson<T>(string json) => JsonConvert.DeserializeObject<T>(json);

    public static string ToJson(object obj) => JsonConvert.SerializeObject(obj);
}

public record struct Vector2(float x, float y);

public record struct Color(float r, float g, float b)
{
    public static Color red => new Color(1, 0, 0);
    public static Color white => new Color(1, 1, 1);
}

public static class Mathf
{
    public static int FloorToInt(float f) => (int)Math.Floor(f);
}

public class Sprite : Object { }

public class SpriteRenderer : Component
{
    public Sprite sprite;
}

public class BoxCollider2D : Component { }

public class AudioClip : Object { }

// No sound device: a played clip is printed by name.
public class AudioSource : Component
{
    public void PlayOneShot(AudioClip clip) => Console.WriteLine("♪ " + clip.name);
}

// No renderer: a screenshot is a blank placeholder file of that name.
public static class ScreenCapture
{
    public static void CaptureScreenshot(string filename) => File.WriteAllBytes(filename, new byte[0]);
}

public class HeaderAttribute(string header) : Attribute
{
    public string header = header;
}

public class HideInInspector : Attribute { }

[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public class RequireComponent(Type type) : Attribute
{
    public Type type = type;
}
