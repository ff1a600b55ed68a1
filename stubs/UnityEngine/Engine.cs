// Stand-in for the Unity player (UnityEngine): the frame loop, time, input, levels and resources.
// Engine and the members marked (host) are the host's, used by the example and the tests in place of
// the editor and the player loop; the rest is only what the game's scripts call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroying = new List<Object>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static int frameCount;
		static float fixedWaiting;

		// (host) An empty scene, with every static back to its start.
		public static void Reset()
		{
			Clear();
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			Input.held.Clear();
			Input.axes.Clear();
			Input.mouseHeld = new bool[3];
			Input.mousePosition = Vector3.zero;
			EndFrame();
			Screen.lockCursor = false;
			Application.levels.Clear();
			Application.loadedLevel = 0;
			Application.quitCalled = false;
			fixedWaiting = 0;
			GUI.texts.Clear();
		}

		// (host) Frames of 0.02 seconds.
		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / 0.02f); i++)
			{
				Frame(0.02f);
			}
		}

		// (host) One frame, in Unity's order.
		public static void Frame(float deltaTime)
		{
			frameCount++;
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour behaviour in All<MonoBehaviour>())
			{
				if (behaviour.live && !behaviour.started)
				{
					behaviour.started = true;
					behaviour.Send("Start");
				}
			}
			// Physics steps of 0.02 seconds, as many as the frames' time holds.
			float frameTime = Time.deltaTime;
			for (fixedWaiting += frameTime; fixedWaiting > 0.0199f; fixedWaiting -= 0.02f)
			{
				Time.deltaTime = 0.02f;
				Send("FixedUpdate");
				foreach (NavMeshAgent agent in All<NavMeshAgent>())
				{
					agent.Move();
				}
				Physics.Triggers();
			}
			Time.deltaTime = frameTime;
			Send("Update");
			List<Coroutine> waiting = coroutines;
			coroutines = new List<Coroutine>();
			foreach (Coroutine coroutine in waiting)
			{
				if (coroutine.frame < frameCount && Time.time >= coroutine.wake && !coroutine.owner.gameObject.destroyed)
					Resume(coroutine);
				else if (!coroutine.owner.gameObject.destroyed)
					coroutines.Add(coroutine);
			}
			Send("LateUpdate");
			GUI.texts.Clear();
			GUILayout.top = 0;
			Send("OnGUI");
			foreach (Object obj in destroying.ToArray())
			{
				if (obj is GameObject)
					((GameObject)obj).Remove();
				else
					((Component)obj).gameObject.components.Remove((Component)obj);
			}
			destroying.Clear();
			if (Application.loading >= 0)
			{
				int level = Application.loading;
				Clear();
				Application.loadedLevel = level;
				Application.levels[level].Value();
			}
			EndFrame();
		}

		static void Clear()
		{
			foreach (GameObject gameObject in objects.ToArray())
			{
				gameObject.Remove();
			}
			coroutines.Clear();
			Physics.touching.Clear();
			Application.loading = -1;
		}

		static void EndFrame()
		{
			Input.down.Clear();
			Input.mouseDown = new bool[3];
		}

		static void Send(string message)
		{
			foreach (MonoBehaviour behaviour in All<MonoBehaviour>())
			{
				if (behaviour.live && behaviour.started)
					behaviour.Send(message);
			}
		}

		// The components of active objects, but for disabled behaviours.
		internal static List<T> All<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (GameObject gameObject in objects.ToArray())
			{
				foreach (Component component in gameObject.components)
				{
					if (component is T && gameObject.activeInHierarchy && !(component is Behaviour && !((Behaviour)component).enabled))
						found.Add((T)component);
				}
			}
			return found;
		}

		// Runs a coroutine to its next yield: null waits a frame, WaitForSeconds that many seconds of
		// scaled time.
		internal static void Resume(Coroutine coroutine)
		{
			try
			{
				if (!coroutine.routine.MoveNext())
					return;
			}
			catch (Exception exception)
			{
				Console.Error.WriteLine(exception);
				return;
			}
			WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
			coroutine.wake = Time.time + (wait == null ? 0 : wait.seconds);
			coroutine.frame = frameCount;
			coroutines.Add(coroutine);
		}
	}

	public static class Time
	{
		public static float time, deltaTime, timeScale = 1;
	}

	public enum KeyCode
	{
		None, B, C, E, H, I, J, K, L, M, N, O, P, U, V, Y, Escape
	}

	public static class Input
	{
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static bool[] mouseHeld = new bool[3], mouseDown = new bool[3];

		// (host) settable
		public static Vector3 mousePosition;

		public static bool GetKey(KeyCode key)
		{
			return held.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}

		public static float GetAxis(string axisName)
		{
			float value;
			axes.TryGetValue(axisName, out value);
			return value;
		}

		public static bool GetButton(string buttonName)
		{
			return GetAxis(buttonName) > 0;
		}

		public static bool GetMouseButton(int button)
		{
			return mouseHeld[button];
		}

		public static bool GetMouseButtonDown(int button)
		{
			return mouseDown[button];
		}

		// (host) A key held until set again; pressing it makes it down for this frame.
		public static void SetKey(KeyCode key, bool pressed)
		{
			if (pressed && held.Add(key))
				down.Add(key);
			else if (!pressed)
				held.Remove(key);
		}

		// (host) A named input (an axis, or a button such as Fire1 or Jump: 1 while held).
		public static void SetAxis(string axisName, float value)
		{
			axes[axisName] = value;
		}

		// (host)
		public static void SetMouseButton(int button, bool pressed)
		{
			mouseDown[button] |= pressed && !mouseHeld[button];
			mouseHeld[button] = pressed;
		}
	}

	public static class Screen
	{
		public static int width = 1024, height = 768;
		public static bool lockCursor;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Application
	{
		// (host) The build's levels: a name and what builds the scene.
		internal static List<KeyValuePair<string, Action>> levels = new List<KeyValuePair<string, Action>>();
		internal static int loading = -1;

		// (host) Whether Quit was called.
		public static bool quitCalled;

		public static int loadedLevel { get; internal set; }

		public static string loadedLevelName
		{
			get { return levels[loadedLevel].Key; }
		}

		public static int levelCount
		{
			get { return levels.Count; }
		}

		// (host)
		public static void AddLevel(string name, Action build)
		{
			levels.Add(new KeyValuePair<string, Action>(name, build));
		}

		// At the end of the frame.
		public static void LoadLevel(int index)
		{
			if (index < 0 || index >= levels.Count)
				Debug.Log("Level " + index + " couldn't be loaded because it has not been added to the build settings.");
			else
				loading = index;
		}

		public static void LoadLevel(string name)
		{
			LoadLevel(levels.FindIndex(level => level.Key == name));
		}

		public static void Quit()
		{
			quitCalled = true;
		}
	}

	public static class Resources
	{
		// Builds the GameObject of Resources/<path>.prefab beside the program from Unity's text form:
		// its name, a SpriteRenderer's color and an Animation's clips. Null where there is none.
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab");
			if (!File.Exists(file))
				return null;
			GameObject prefab = null;
			foreach (string document in File.ReadAllText(file).Split(new string[] { "--- " }, StringSplitOptions.None))
			{
				string[] lines = document.Split('\n');
				string type = lines.Length > 1 ? lines[1].Trim().TrimEnd(':') : "";
				string name = Regex.Match(document, @"m_Name: (\S+)").Groups[1].Value;
				if (type == "GameObject")
				{
					prefab = new GameObject(name);
				}
				else if (type == "SpriteRenderer")
				{
					Match color = Regex.Match(document, @"m_Color: {r: (\S+), g: (\S+), b: (\S+), a: (\S+)}");
					prefab.AddComponent<SpriteRenderer>().color = new Color(Number(color, 1), Number(color, 2), Number(color, 3), Number(color, 4));
				}
				else if (type == "Animation")
				{
					prefab.AddComponent<Animation>();
				}
				else if (type == "AnimationClip")
				{
					AnimationClip clip = new AnimationClip();
					clip.name = name;
					clip.length = Number(Regex.Match(document, @"m_StopTime: (\S+)"), 1);
					prefab.GetComponent<Animation>().AddClip(clip, name);
				}
			}
			Engine.objects.Remove(prefab);
			return prefab;
		}

		static float Number(Match match, int group)
		{
			return float.Parse(match.Groups[group].Value, CultureInfo.InvariantCulture);
		}
	}
}
