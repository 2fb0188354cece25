// Stand-in for the Unity engine (UnityEngine), which can't run here: only the members that the game's scripts call.
// The host runs frames with MonoBehaviour.RunFrame () and plays the device's touches through Input.touches.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in this dictionary for the process's lifetime, unlike Unity, which
		/// saves them to disk.
		/// </summary>
		static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue)
		{
			int value;
			return ints.TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			ints [key] = value;
		}
	}

	public static class Time
	{
		static Stopwatch clock = Stopwatch.StartNew ();

		public static float realtimeSinceStartup {
			get { return (float)clock.Elapsed.TotalSeconds; }
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public enum TouchPhase { Began, Moved, Ended }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		public static Touch[] touches = new Touch[0];

		public static int touchCount {
			get { return touches.Length; }
		}

		public static Touch GetTouch (int index)
		{
			return touches [index];
		}
	}

	public class GameObject
	{
		static List<GameObject> all = new List<GameObject> ();
		List<MonoBehaviour> components = new List<MonoBehaviour> ();
		public string name;

		public GameObject ()
		{
			all.Add (this);
		}

		public static GameObject Find (string name)
		{
			return all.Find (g => g.name == name);
		}

		public T AddComponent<T> () where T : MonoBehaviour, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			MethodInfo awake = typeof (T).GetMethod ("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (awake != null)
				awake.Invoke (component, null);
			return component;
		}

		/// <summary>
		/// Only public methods are found, and a component without the method is silently skipped,
		/// unlike Unity, which also reaches private methods and by default logs an error when
		/// nothing receives the message.
		/// </summary>
		public void SendMessage (string methodName, object value)
		{
			foreach (MonoBehaviour component in components) {
				MethodInfo method = component.GetType ().GetMethod (methodName);
				if (method != null)
					method.Invoke (component, new object[] { value });
			}
		}
	}

	public class MonoBehaviour
	{
		class Routine
		{
			public MonoBehaviour owner;
			public string name;
			public IEnumerator steps;
		}

		static List<Routine> running = new List<Routine> ();
		public GameObject gameObject;

		/// <summary>
		/// Empty here, unlike Unity, which keeps the object alive across scene loads.
		/// </summary>
		public static void DontDestroyOnLoad (GameObject target)
		{
		}

		public void StartCoroutine (string methodName, object value)
		{
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			Routine routine = new Routine { owner = this, name = methodName, steps = (IEnumerator)method.Invoke (this, new object[] { value }) };
			if (routine.steps.MoveNext ())
				running.Add (routine);
		}

		public void StopCoroutine (string methodName)
		{
			running.RemoveAll (r => r.owner == this && r.name == methodName);
		}

		/// <summary>
		/// Each routine advances exactly one step per frame whatever it yields, unlike Unity, which
		/// waits out yielded delays such as WaitForSeconds.
		/// </summary>
		public static void RunFrame ()
		{
			foreach (Routine routine in running.ToArray ())
				if (!routine.steps.MoveNext ())
					running.Remove (routine);
		}
	}

	public delegate void AndroidJavaRunnable ();

	public class AndroidJavaObject : IDisposable
	{
		Type type;
		object obj;

		AndroidJavaObject (Type type, object obj)
		{
			this.type = type;
			this.obj = obj;
		}

		protected AndroidJavaObject (string className) : this (Type.GetType (className, true), null)
		{
		}

		public AndroidJavaObject (string className, params object[] args) : this (className)
		{
			obj = Activator.CreateInstance (type, Unwrap (args));
		}

		public void Call (string methodName, params object[] args)
		{
			Invoke (methodName, args);
		}

		public T Call<T> (string methodName, params object[] args)
		{
			return Wrap<T> (Invoke (methodName, args));
		}

		public void CallStatic (string methodName, params object[] args)
		{
			Invoke (methodName, args);
		}

		public T CallStatic<T> (string methodName, params object[] args)
		{
			return Wrap<T> (Invoke (methodName, args));
		}

		public T GetStatic<T> (string fieldName)
		{
			return Wrap<T> (type.GetField (fieldName).GetValue (null));
		}

		public void Dispose ()
		{
		}

		object Invoke (string methodName, object[] args)
		{
			args = Unwrap (args);
			return type.GetMethod (methodName, Array.ConvertAll (args, a => a.GetType ())).Invoke (obj, args);
		}

		static object[] Unwrap (object[] args)
		{
			return Array.ConvertAll (args, a => a is AndroidJavaObject ? ((AndroidJavaObject)a).obj : a);
		}

		static T Wrap<T> (object value)
		{
			if (typeof (T) == typeof (AndroidJavaObject))
				return (T)(object)new AndroidJavaObject (value.GetType (), value);
			return (T)value;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className)
		{
		}
	}
}
