// Stand-in for the Unity engine (UnityEngine): the frame loop that the host steps, and the engine's
// static services that the scripts call. A contact is the host's SendMessage, not physics.
using System;
using System.Buffers.Binary;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, float at, int frame)> routines = new();
		static int frame;
		static float fixedTime;

		/// <summary>The scene's objects, in the order they were made.</summary>
		public static IReadOnlyList<GameObject> Objects => objects;

		/// <summary>
		/// One frame: Start for what has not started, then Update, FixedUpdate once for each fixed
		/// step of 0.02 s that is due, the coroutines that are due, OnGUI; then a level load and the
		/// removal of destroyed objects.
		/// </summary>
		public static void Frame(float deltaTime)
		{
			frame++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (var b in Live().Where(b => !b.started))
			{
				b.started = true;
				Call(b, "Start");
			}
			Each("Update");
			for (; fixedTime + 0.02f <= Time.time; fixedTime += 0.02f)
				Each("FixedUpdate");
			foreach (var r in routines.Where(r => r.frame < frame && r.at <= Time.time).ToList())
			{
				routines.Remove(r);
				if (r.owner)
					Run(r.owner, r.routine);
			}
			GUI.Begin();
			Each("OnGUI");
			if (Application.loading)
			{
				Application.loading = false;
				objects.Where(o => !o.kept).ToList().ForEach(Object.Destroy);
			}
			objects.RemoveAll(o => !o);
			Input.EndFrame();
		}

		/// <summary>An empty scene, as at the program's start.</summary>
		public static void Reset()
		{
			objects.ForEach(Object.Destroy);
			objects.Clear();
			routines.Clear();
			Time.time = fixedTime = 0f;
			Input.held.Clear();
			Input.EndFrame();
			GUI.Reset();
			Application.loadedLevel = 0;
			Application.loading = Application.quitting = false;
			RenderSettings.fogDensity = 0.01f;
		}

		/// <summary>Takes a GameObject out of the scene to serve as a prefab.</summary>
		public static GameObject Prefab(GameObject go)
		{
			objects.Remove(go);
			return go;
		}

		static List<MonoBehaviour> Live() => objects.Where(o => o).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => b && b.enabled).ToList();

		static void Each(string message)
		{
			foreach (var b in Live())
				if (b && b.started)
					Call(b, message);
		}

		/// <summary>A WaitForSeconds resumes after its time, any other yield on the next frame.</summary>
		internal static void Run(MonoBehaviour owner, IEnumerator routine)
		{
			bool more = false;
			Try(() => more = routine.MoveNext());
			if (more)
				routines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0f), frame));
		}

		/// <summary>Finds the message method by name, private ones too, as the engine does.</summary>
		internal static void Call(Component target, string message, object value = null)
		{
			MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				Try(() => method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value }));
		}

		/// <summary>A script's exception is printed and the frame goes on.</summary>
		static void Try(Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				Console.Error.WriteLine((e as TargetInvocationException)?.InnerException ?? e);
			}
		}
	}

	public static class Time
	{
		public static float deltaTime, time;
	}

	/// <summary>Keyboard and mouse, as the host sets them.</summary>
	public static class Input
	{
		internal static readonly Dictionary<string, float> held = new Dictionary<string, float>();
		static readonly HashSet<string> pressed = new HashSet<string>();
		internal static (float x, float y)? click;
		public static string inputString = "";

		/// <summary>An axis, a key or "mouse N" held at that value; 0 lets go.</summary>
		public static void Hold(string name, float value) => held[name] = value;
		/// <summary>A button or key pressed for the next frame.</summary>
		public static void Press(string name) => pressed.Add(name);
		/// <summary>A left click at that GUI point in the next frame.</summary>
		public static void Click(float x, float y) => click = (x, y);
		/// <summary>The text typed in the next frame.</summary>
		public static void Type(string text) => inputString = text;

		public static float GetAxis(string axisName) => held.GetValueOrDefault(axisName);
		public static float GetAxisRaw(string axisName) => MathF.Sign(GetAxis(axisName));
		public static bool GetKey(string name) => GetAxis(name) != 0f;
		public static bool GetMouseButton(int button) => GetKey("mouse " + button);
		public static bool GetButtonDown(string buttonName) => pressed.Contains(buttonName);
		public static bool GetKeyUp(KeyCode key) => pressed.Contains(key.ToString());

		internal static void EndFrame()
		{
			pressed.Clear();
			click = null;
			inputString = "";
		}
	}

	public static class Application
	{
		public static int loadedLevel;
		/// <summary>Set by Quit, for the host.</summary>
		public static bool quitting;
		internal static bool loading;

		/// <summary>At the end of the frame every object that DontDestroyOnLoad did not keep goes.</summary>
		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			loading = true;
		}

		public static void Quit() => quitting = true;
	}

	public static class Screen
	{
		public static int width = 1024, height = 768;
		public static bool showCursor = true;
	}

	public static class RenderSettings
	{
		public static float fogDensity = 0.01f;
	}

	public static class Resources
	{
		/// <summary>From the Resources folder beside the program: a .txt is a TextAsset, a .png a Texture2D.</summary>
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if (File.Exists(file + ".txt"))
				return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file + ".txt") };
			if (!File.Exists(file + ".png"))
				return null;
			byte[] png = File.ReadAllBytes(file + ".png");
			return new Texture2D(BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20))) { name = Path.GetFileName(path) };
		}
	}
}
