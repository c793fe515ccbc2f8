// Stand-in for the Unity engine: only the members that the scripts and the start call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 down => new(0, -1, 0);
	public Vector3 normalized => this * (1 / MathF.Sqrt(x * x + y * y + z * z));
	public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
	internal float[] xyz => new[] { x, y, z };
}
public struct Quaternion { public static Quaternion identity; }
public struct Rect { public Rect(float x, float y, float width, float height) { } }
public enum Color { red, green }
public enum ForceMode { Impulse }
public class SleepTimeout { public const int NeverSleep = -1; }
public static class Screen { public static int width = 800, height = 600, sleepTimeout; }
public static class Input { public static bool anyKeyDown; public static Vector3 mousePosition; }
public static class Time { public static float time; }
public static class PlayerPrefs {
	static Dictionary<string, int> saved = new();
	/// <summary>
	/// Kept in memory only, unlike Unity, which saves between runs.
	/// </summary>
	public static int GetInt(string key, int value) => saved.GetValueOrDefault(key, value);
	public static void SetInt(string key, int value) => saved[key] = value;
}

public class Object {
	/// <summary>
	/// Only null counts as false here; Unity also gives false for a destroyed object.
	/// </summary>
	public static implicit operator bool(Object o) => o != null;
	public static void Destroy(GameObject g) => Engine.scene.Remove(g);
	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
		var from = original as GameObject ?? ((Component)original).gameObject;
		var g = new GameObject();
		// MemberwiseClone shares arrays and other reference fields, and the copy starts active
		// even from an inactive original. Unity copies serialized arrays and keeps the original's
		// active state.
		g.components = from.components.Select(c => { var k = (Component)c.MemberwiseClone(); k.gameObject = g; return k; }).ToList();
		g.transform.position = position;
		return original is Component o ? g.components[from.components.IndexOf(o)] : g;
	}
}
public class GameObject : Object {
	/// <summary>
	/// Empty by default, where Unity uses "Untagged".
	/// </summary>
	public string tag = "";
	public bool activeSelf { get; private set; } = true;
	internal List<Component> components = new();
	public GameObject() { AddComponent<Transform>(); Engine.scene.Add(this); }
	public Transform transform => GetComponent<Transform>();
	public void SetActive(bool value) => activeSelf = value;
	public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
	public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
}
public class Component : Object {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public string tag => gameObject.tag;
	public Rigidbody rigidbody => GetComponent<Rigidbody>();
	public AudioSource audio => GetComponent<AudioSource>();
	public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
}
public class Transform : Component {
	public Vector3 position, forward = new(0, 0, 1);
	public Transform root => this;
	public void LookAt(Vector3 point) => forward = (point + position * -1).normalized;
}
public class Behaviour : Component { public bool enabled = true; }
public class MonoBehaviour : Behaviour { }
public class AudioClip : Object { public string name; }
public class AudioSource : Behaviour {
	public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine("sound " + clip.name);
}
public class Material { public Color color; }
public class Projector : Behaviour { public Material material = new(); }
public class Rigidbody : Component {
	public Vector3 velocity;
	public void AddForce(Vector3 force, ForceMode mode) => velocity += force;
}
public class Collider : Component { public Vector3 size = new(1, 1, 1); public bool isTrigger; }
public class Collision { public Transform transform; }
public record struct Ray(Vector3 origin, Vector3 direction);
public struct RaycastHit { public Vector3 point; public Transform transform; }
/// <summary>
/// Any name yields a new clip here; Unity returns null when no such resource exists.
/// </summary>
public static class Resources { public static Object Load(string name) => new AudioClip { name = name }; }

public static class Physics {
	public static bool Raycast(Ray ray, out RaycastHit hit) {
		hit = new();
		var nearest = float.MaxValue;
		// Triggers are skipped here; Unity's Raycast hits them by default.
		foreach (var c in Engine.All<Collider>().Where(c => !c.isTrigger)) {
			float[] o = ray.origin.xyz, d = ray.direction.xyz, p = c.transform.position.xyz, s = c.size.xyz;
			float enter = float.MinValue, exit = float.MaxValue;
			for (int i = 0; i < 3; i++) {
				float a = (p[i] - s[i] / 2 - o[i]) / d[i], b = (p[i] + s[i] / 2 - o[i]) / d[i];
				enter = Math.Max(enter, Math.Min(a, b));
				exit = Math.Min(exit, Math.Max(a, b));
			}
			if (enter > 0 && enter <= exit && enter < nearest) {
				nearest = enter;
				hit.point = ray.origin + ray.direction * enter;
				hit.transform = c.transform;
			}
		}
		return hit.transform;
	}
}

// The stand-in's own loop: Step runs a fixed step of 0.02 s, Frame an Update, Reset a new round.
public static class Engine {
	internal static List<GameObject> scene = new();
	static HashSet<Behaviour> started = new();
	static HashSet<(Collider, Collider)> touching = new();

	internal static List<T> All<T>() => scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<T>()).ToList();

	static void Call(MonoBehaviour b, string message, params object[] args) =>
		b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, args);

	static void Meet(Collider a, Collider b) {
		foreach (var m in a.gameObject.components.OfType<MonoBehaviour>().ToList())
			if (a.isTrigger || b.isTrigger) Call(m, "OnTriggerEnter", b);
			else Call(m, "OnCollisionEnter", new Collision { transform = b.transform });
	}

	static void Send(string message) { foreach (var b in All<MonoBehaviour>()) if (b.enabled) Call(b, message); }

	public static void Frame() => Send("Update");

	public static void Reset() { scene.Clear(); started.Clear(); touching.Clear(); Time.time = 0; }

	public static void Step() {
		foreach (var b in All<MonoBehaviour>()) if (started.Add(b)) Call(b, "Start");
		Send("FixedUpdate");
		foreach (var r in All<Rigidbody>()) r.transform.position += r.velocity * 0.02f;
		var colliders = All<Collider>();
		var now = new HashSet<(Collider, Collider)>();
		for (int i = 0; i < colliders.Count; i++)
			for (int j = i + 1; j < colliders.Count; j++) {
				Collider a = colliders[i], b = colliders[j];
				float[] p = a.transform.position.xyz, q = b.transform.position.xyz, s = a.size.xyz, t = b.size.xyz;
				if (Enumerable.Range(0, 3).All(k => Math.Abs(p[k] - q[k]) < (s[k] + t[k]) / 2) && now.Add((a, b)) && !touching.Contains((a, b))) {
					Meet(a, b);
					Meet(b, a);
				}
			}
		touching = now;
		Send("OnGUI");
		Time.time += 0.02f;
	}
}
