// A plain stand-in for the Unity engine: only what src/ and the example call. It draws nothing;
// example/Program.cs runs its frames, physics and GUI.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using N = System.Numerics.Vector3;
using Q = System.Numerics.Quaternion;

namespace UnityEngine
{
	public record struct Vector2(float x, float y)
	{
		public static Vector2 zero => default;
		public static Vector2 operator *(Vector2 a, float d) => new(a.x * d, a.y * d);
	}

	public record struct Vector3(float x, float y, float z)
	{
		public static Vector3 zero => default;
		public Vector3 normalized => N.Normalize(this);
		public static Vector3 operator +(Vector3 a, Vector3 b) => (N)a + (N)b;
		public static Vector3 operator -(Vector3 a, Vector3 b) => (N)a - (N)b;
		public static Vector3 operator *(Vector3 a, float d) => (N)a * d;
		public static implicit operator N(Vector3 v) => new(v.x, v.y, v.z);
		public static implicit operator Vector3(N v) => new(v.X, v.Y, v.Z);
		public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
	}

	public struct Quaternion
	{
		const float Deg = MathF.PI / 180;
		internal Q q;

		// Unity's order: z, then x, then y, in degrees from 0 to 360.
		public Vector3 eulerAngles
		{
			get
			{
				N f = N.Transform(N.UnitZ, q), r = N.Transform(N.UnitX, q), u = N.Transform(N.UnitY, q);
				return new Vector3(Angle(MathF.Asin(Math.Clamp(-f.Y, -1, 1))), Angle(MathF.Atan2(f.X, f.Z)), Angle(MathF.Atan2(r.Y, u.Y)));
			}
		}

		static float Angle(float radians) => (radians / Deg % 360 + 360) % 360;

		internal static Q Euler(Vector3 e) => Q.CreateFromYawPitchRoll(e.y * Deg, e.x * Deg, e.z * Deg);
		internal static Q AngleAxis(float angle, Vector3 axis) => Q.CreateFromAxisAngle(N.Normalize(axis), angle * Deg);
	}

	public static class Random
	{
		static System.Random random = new();
		/// <summary>
		/// NextDouble never reaches 1, so this stub never returns max itself, unlike Unity's float
		/// Range, which can return it.
		/// </summary>
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
		public static Quaternion rotation => new() { q = Quaternion.Euler(new(Range(0, 360), Range(0, 360), Range(0, 360))) };
	}

	public class GameObject
	{
		public static List<GameObject> all = new();
		public string name;
		public List<Component> components = new();
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public static GameObject Find(string name) => all.Find(o => o.name == name);
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new() { gameObject = this };
			components.Add(component);
			return component;
		}
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	// The stand-in's physics: a sphere.
	public class Collider : Component
	{
		public float radius = 1;
	}

	public enum Space { World, Self }

	public class Transform : Component
	{
		public Vector3 position;
		public Transform parent;
		Q rotation = Q.Identity;

		public Vector3 right => N.Transform(N.UnitX, rotation);
		public Vector3 forward => N.Transform(N.UnitZ, rotation);

		public Vector3 eulerAngles
		{
			get => new Quaternion { q = rotation }.eulerAngles;
			set => rotation = Quaternion.Euler(value);
		}

		public void LookAt(Vector3 target) => rotation = Q.CreateFromRotationMatrix(Matrix4x4.CreateWorld(N.Zero, position - target, N.UnitY));
		/// <summary>
		/// relativeTo is ignored here and the turn is always about the object's own axes, unlike
		/// Unity, which uses world axes for Space.World.
		/// </summary>
		public void Rotate(Vector3 eulers, Space relativeTo) => rotation *= Quaternion.Euler(eulers);

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Q turn = Quaternion.AngleAxis(angle, axis);
			position = point + (Vector3)N.Transform(position - point, turn);
			rotation = turn * rotation;
		}
	}

	public enum KeyCode { W, S, A, D, Q, E }

	public static class Input
	{
		public static HashSet<string> held = new(), down = new();
		public static bool GetKey(KeyCode key) => held.Contains(key.ToString().ToLower());
		public static bool GetKey(string name) => held.Contains(name);
		public static bool GetKeyDown(string name) => down.Contains(name);
	}

	// Records the requests for the example.
	public static class Application
	{
		public static object level;
		public static bool quit;
		public static void LoadLevel(string name) => level = name;
		public static void LoadLevel(int index) => level = index;
		public static void Quit() => quit = true;
	}

	public record struct Rect(float x, float y, float width, float height);

	// Keeps the text for the example to print; a Button is pressed by a click inside it.
	public static class GUI
	{
		public static string text = "";
		public static Vector2? click;

		public static void Box(Rect position, string text) => GUI.text += text + " ";
		public static void Label(Rect position, string text) => GUI.text += text + " ";

		public static bool Button(Rect r, string text)
		{
			GUI.text += text + " ";
			return click is Vector2 c && c.x >= r.x && c.x < r.x + r.width && c.y >= r.y && c.y < r.y + r.height;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed width in this stub; in Unity it is the window's width in pixels.
		/// </summary>
		public static int width = 1024;
	}

	public static class Time
	{
		public static float time, deltaTime;
	}

	public static class Debug
	{
		/// <summary>
		/// Draws nothing in this stub, unlike Unity, which draws the line in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end)
		{
		}
	}
}
