// A stand-in for the Unity engine, which hosts src/rotate.cs: only what rotate.cs and the example call.
// It renders nothing; the example plays the scene in the engine's place.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Component {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }

		// The engine calls a script's private Start, Update and OnGUI this way.
		public void SendMessage(string methodName) {
			GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
	}

	public class Light : Behaviour {
		public float intensity;
	}

	public class Renderer : Component {
		public Material material = new Material();
	}

	public class GameObject {
		public Transform transform = new Transform();
		List<Component> components = new List<Component>();

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return (T)components.Find(c => c is T);
		}
	}

	public class Transform {
		public Vector3 localEulerAngles;
	}

	public record struct Vector3(float x, float y, float z) {
		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}
	}

	public record struct Vector2(float x, float y);

	public record struct Rect(float x, float y, float width, float height);

	// Art is not shipped: a texture is a blank placeholder with a name.
	public class Texture {
		public string name;
	}

	// Shader properties by name, textures by nameID, all in one table.
	public class Material {
		Dictionary<object, object> properties = new Dictionary<object, object>();

		public float GetFloat(string name) { return (float)properties[name]; }
		public void SetFloat(string name, float value) { properties[name] = value; }
		public Color GetColor(string name) { return (Color)properties[name]; }
		public void SetColor(string name, Color value) { properties[name] = value; }
		public Texture GetTexture(int nameID) { return (Texture)properties[nameID]; }
		public void SetTexture(int nameID, Texture value) { properties[nameID] = value; }
	}

	public record struct Color(float r, float g, float b, float a) {
		public static Color red { get { return new Color(1f, 0f, 0f, 1f); } }

		public static Color Lerp(Color a, Color b, float t) {
			return new Color(Mathf.Lerp(a.r, b.r, t), Mathf.Lerp(a.g, b.g, t), Mathf.Lerp(a.b, b.b, t), Mathf.Lerp(a.a, b.a, t));
		}
	}

	public static class Mathf {
		// t is clamped, so a fade lands exactly on b once t reaches 1.
		public static float Lerp(float a, float b, float t) {
			return a + (b - a) * Math.Clamp(t, 0f, 1f);
		}
	}

	public static class Random {
		public static float Range(float min, float max) {
			return min + System.Random.Shared.NextSingle() * (max - min);
		}
	}

	// Set by the host before each frame.
	public static class Time {
		public static float deltaTime;
	}

	public static class Screen {
		public const int width = 1024;
	}

	public static class Application {
		public static bool runInBackground;
		// The host reads this and stops playing.
		public static bool quitRequested;

		public static void Quit() {
			quitRequested = true;
		}
	}

	public static class GUI {
		// The frame's mouse click in GUI coordinates, set by the host before OnGUI and cleared after;
		// null: no click.
		public static Vector2? click;

		static bool Clicked(Rect position) {
			return click is Vector2 p && p.x >= position.x && p.x < position.x + position.width && p.y >= position.y && p.y < position.y + position.height;
		}

		public static bool Button(Rect position, string text) {
			return Clicked(position);
		}

		public static void Box(Rect position, string text) {
		}

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue) {
			return Clicked(position) ? Mathf.Lerp(leftValue, rightValue, (click.Value.x - position.x) / position.width) : value;
		}
	}
}
