// Stand-in for the Unity engine, which can't be had here: only what the two scripts and the frame loop call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x; this.y = y; this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		float Length () { return MathF.Sqrt(x * x + y * y + z * z); }

		static Vector3 Cross (Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }

		public void Normalize () {
			float length = Length();
			this = length > 1e-5f ? this * (1 / length) : new Vector3();
		}

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) {
			return a + (b - a) * Math.Clamp(t, 0f, 1f);
		}

		// Turns a toward b through the angle between them, about their common normal, while the length goes from a's to b's.
		public static Vector3 Slerp (Vector3 a, Vector3 b, float t) {
			t = Math.Clamp(t, 0f, 1f);
			float lengthA = a.Length(), lengthB = b.Length();
			if (lengthA < 1e-5f || lengthB < 1e-5f)
				return Lerp(a, b, t);
			a.Normalize();
			b.Normalize();
			float angle = MathF.Acos(Math.Clamp(a.x * b.x + a.y * b.y + a.z * b.z, -1f, 1f)) * t;
			Vector3 axis = Cross(a, b);
			if (axis.Length() < 1e-5f)
				axis = Cross(a, MathF.Abs(a.y) < 0.9f ? new Vector3(0, 1, 0) : new Vector3(1, 0, 0));
			axis.Normalize();
			return (a * MathF.Cos(angle) + Cross(axis, a) * MathF.Sin(angle)) * (lengthA + (lengthB - lengthA) * t);
		}

		// One decimal each; a value that rounds to zero prints as 0.0, not -0.0.
		public override string ToString () {
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z).Replace("-0.0", "0.0");
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		// Rotation by z, then x, then y degrees, as the engine orders Euler angles.
		public static Quaternion Euler (float x, float y, float z) {
			float cx = MathF.Cos(x * MathF.PI / 360), sx = MathF.Sin(x * MathF.PI / 360);
			float cy = MathF.Cos(y * MathF.PI / 360), sy = MathF.Sin(y * MathF.PI / 360);
			float cz = MathF.Cos(z * MathF.PI / 360), sz = MathF.Sin(z * MathF.PI / 360);
			return new Quaternion { x = sx * cy * cz + cx * sy * sz, y = cx * sy * cz - sx * cy * sz, z = cx * cy * sz - sx * sy * cz, w = cx * cy * cz + sx * sy * sz };
		}
	}

	public static class Mathf {
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }
		public static float Abs (float f) { return Math.Abs(f); }
		public static int RoundToInt (float f) { return (int)Math.Round(f); }
	}

	public static class Time {
		public static float deltaTime = 0.02f;
	}

	// The frame loop sets what the mouse did this frame.
	public static class Input {
		public static Vector3 mousePosition;
		public static bool buttonWentDown, buttonWentUp;

		public static bool GetMouseButtonDown (int button) { return buttonWentDown; }
		public static bool GetMouseButtonUp (int button) { return buttonWentUp; }
	}

	public class Transform {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 forward = new Vector3(0, 0, 1);
		public Quaternion rotation;
	}

	public class GameObject {
		static List<GameObject> all = new List<GameObject>();
		List<MonoBehaviour> components = new List<MonoBehaviour>();
		public string name;
		public string tag;
		public Transform transform = new Transform();

		public GameObject (string name) {
			this.name = name;
			all.Add(this);
		}

		public T AddComponent<T> () where T : MonoBehaviour, new() {
			T component = new T();
			component.transform = transform;
			components.Add(component);
			return component;
		}

		// Calls the named public method on each component, as the engine calls Start and Update.
		public virtual void SendMessage (string methodName) {
			foreach (MonoBehaviour component in components)
				component.GetType().GetMethod(methodName)?.Invoke(component, null);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return all.FindLast(gameObject => gameObject.tag == tag);
		}
	}

	public class MonoBehaviour {
		public Transform transform;
		List<IEnumerator> coroutines = new List<IEnumerator>();

		public virtual void StartCoroutine (IEnumerator routine) {
			if (routine.MoveNext())
				coroutines.Add(routine);
		}

		// The frame loop calls this after Update: each coroutine whose wait has passed runs on to its next yield.
		public virtual void ResumeCoroutines () {
			foreach (IEnumerator routine in coroutines.ToArray()) {
				WaitForSeconds wait = (WaitForSeconds)routine.Current;
				wait.seconds -= Time.deltaTime;
				if (wait.seconds <= 0 && !routine.MoveNext())
					coroutines.Remove(routine);
			}
		}
	}

	public class WaitForSeconds {
		public float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class AudioClip {
	}

	public class Collision {
	}
}

namespace UnityEngine.Events {
}

namespace UnityEngine.EventSystems {
	public class EventSystem {
		public static EventSystem current = new EventSystem();
		public GameObject currentSelectedGameObject;
	}
}
