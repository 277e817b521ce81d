// Plain stand-in for the Unity engine: no physics, rendering or sound.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public struct Vector3
{
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static readonly Vector3 zero = new Vector3(0, 0, 0), one = new Vector3(1, 1, 1);
	public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
	public override string ToString() { return $"({x:0.###}, {y:0.###}, {z:0.###})"; }
}

public static class Mathf
{
	public static float Clamp(float value, float min, float max) { return Math.Clamp(value, min, max); }
	public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp(t, 0f, 1f); }
}

public static class Time { public static float fixedDeltaTime = 0.02f; }

public class Object
{
	internal bool destroyed;
	public static implicit operator bool(Object o) { return o != null && !o.destroyed; }
}

public class GameObject : Object
{
	public static List<GameObject> all = new List<GameObject>();
	public string name, tag = "Untagged";
	internal List<Component> components = new List<Component>();
	public GameObject(string name, params Type[] types)
	{
		this.name = name;
		all.Add(this);
		AddComponent(typeof(Transform));
		foreach (Type type in types) AddComponent(type);
	}
	public Transform transform { get { return GetComponent<Transform>(); } }
	public void AddComponent(Type type) { Component c = (Component)Activator.CreateInstance(type); c.gameObject = this; components.Add(c); }
	public T GetComponent<T>() where T : Component { return (T)components.Find(c => c is T); }
	public static GameObject FindWithTag(string tag) { return all.Find(o => o.tag == tag); }
	/// <summary>
	/// In this stub a message with no matching method is skipped silently, while Unity logs an
	/// error by default.
	/// </summary>
	public void SendMessage(string name, object value = null)
	{
		foreach (Component c in components.ToArray())
			if (!destroyed) c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, value == null ? null : new[] { value });
	}
}

public class Component : Object
{
	public GameObject gameObject;
	public Transform transform { get { return gameObject.transform; } }
	public string tag { get { return gameObject.tag; } }
	public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
	public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
}

public class MonoBehaviour : Component { }
public class Collider : Component { }

public class Transform : Component
{
	public Vector3 position, localScale = Vector3.one;
	public void Translate(float x, float y, float z) { position = new Vector3(position.x + x, position.y + y, position.z + z); }
}

public enum ForceMode { Force, VelocityChange }

public class Rigidbody : Component
{
	public Vector3 velocity;
	public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z), ForceMode.Force); }
	/// <summary>
	/// Velocity changes at once with mass taken as 1, unlike Unity, which applies forces during the
	/// physics step.
	/// </summary>
	public void AddForce(Vector3 force, ForceMode mode)
	{
		float step = mode == ForceMode.Force ? Time.fixedDeltaTime : 1f;
		velocity = new Vector3(velocity.x + force.x * step, velocity.y + force.y * step, velocity.z + force.z * step);
	}
}

public class Collision { public Collider collider; public Vector3 relativeVelocity; public ContactPoint[] contacts; }
public struct ContactPoint { public Vector3 normal; }
public class AudioClip : Object { public string name; }

public class AudioSource : Component
{
	public bool loop, isPlaying;
	void print(string sound) { Console.WriteLine(gameObject.name + ": " + sound); }
	public void Play() { isPlaying = true; print("Play"); }
	public void Stop() { isPlaying = false; print("Stop"); }
	public void PlayOneShot(AudioClip clip, float volume = 1f) { print("PlayOneShot " + clip.name + " " + volume); }
}

public static class Input
{
	public static Dictionary<string, float> axes = new Dictionary<string, float>();
	/// <summary>
	/// An axis that was never set gives 0 here, while Unity throws for an axis that is not set up.
	/// </summary>
	public static float GetAxis(string name) { return axes.GetValueOrDefault(name); }
}

public static class Application
{
	public static Dictionary<string, Action> levels = new Dictionary<string, Action>();
	/// <summary>
	/// The old objects are destroyed, the level is rebuilt and Start runs, all before this returns;
	/// Unity does not load a level immediately.
	/// </summary>
	public static void LoadLevel(string name)
	{
		GameObject.all.ForEach(o => o.components.ForEach(c => c.destroyed = o.destroyed = true));
		GameObject.all.Clear();
		levels[name]();
		GameObject.all.ForEach(o => o.SendMessage("Start"));
	}
	public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
}

public static class Screen { public static int width = 1280, height = 720; }
/// <summary>
/// The arguments are dropped, unlike Unity's Rect, which stores them.
/// </summary>
public struct Rect { public Rect(float x, float y, float width, float height) { } }
public enum FontStyle { Normal, Bold }

public struct GUIStyle
{
	public int fontSize;
	public FontStyle fontStyle;
	public float fixedHeight;
	public GUIStyle(GUIStyle other) { this = other; }
}

public class GUISkin { public GUIStyle label, button; }
public static class GUI { public static GUISkin skin = new GUISkin(); }

public static class GUILayout
{
	public static List<string> drawn = new List<string>();
	public static string click;
	public static void BeginArea(Rect area) { }
	public static void EndArea() { }
	public static void BeginVertical() { }
	public static void EndVertical() { }
	public static void Space(float pixels) { }
	public static void Label(string text, GUIStyle style = default) { drawn.Add(text); }
	public static bool Button(string text) { drawn.Add("[" + text + "]"); return text == click; }
}
