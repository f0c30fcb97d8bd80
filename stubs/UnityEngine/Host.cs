// Stand-in for the Unity engine, which can't be had here: the frame loop that Unity runs, and the
// host's side of it (queued input, triggers, level loads, what was drawn and what happened).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		// What the last frame drew, and all that happened since the start.
		public static readonly List<string> drawn = new List<string>(), happened = new List<string>();
		// The scenes that the host can build, by level name.
		public static Dictionary<string, Action> levels = new Dictionary<string, Action>();
		public static int frameCount;
		internal static string pendingLevel;

		class Routine
		{
			public IEnumerator steps;
			public int frame;
			public float resumeAt;
		}

		static readonly List<Routine> routines = new List<Routine>();

		public static void Tell(string what) => happened.Add(what);

		public static GameObject Find(string name) => objects.Find(o => o.name == name);

		public static void Click(float x, float y) => Input.click = new Vector3(x, y, 0);

		public static void Touch() => Input.touches++;

		public static void Key(KeyCode key) => Input.keys.Add(key);

		// A level that the host doesn't build leaves the scene as it is.
		public static void LoadLevel(string level)
		{
			if (!levels.TryGetValue(level, out Action build))
			{
				Tell($"level {level} is not in this build");
				return;
			}
			objects.Clear();
			routines.Clear();
			Tell($"level loaded: {level}");
			build();
		}

		// Two enabled colliders of active objects meet: each object's scripts hear of the other.
		public static void Trigger(GameObject a, GameObject b)
		{
			Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
			if (a.activeSelf && b.activeSelf && ca != null && cb != null && ca.enabled && cb.enabled)
			{
				foreach (var script in Scripts(a)) Send(script, "OnTriggerEnter", cb);
				foreach (var script in Scripts(b)) Send(script, "OnTriggerEnter", ca);
			}
		}

		// One frame in Unity's order: Start before a script's first Update, Update, the coroutines
		// that are due, OnGUI once, then the level that a script asked for.
		public static void Frame()
		{
			frameCount++;
			Time.time += Time.deltaTime;
			foreach (var script in Scripts().Where(s => !s.started))
			{
				script.started = true;
				Send(script, "Start");
			}
			foreach (var script in Scripts()) Send(script, "Update");
			foreach (var routine in routines.ToArray().Where(r => r.frame < frameCount && Time.time >= r.resumeAt)) Step(routine);
			drawn.Clear();
			foreach (var script in Scripts())
			{
				GUI.matrix = Matrix4x4.identity;
				Send(script, "OnGUI");
			}
			Input.click = null;
			Input.touches = 0;
			Input.keys.Clear();
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadLevel(level);
			}
		}

		static IEnumerable<MonoBehaviour> Scripts(GameObject o) => o.components.OfType<MonoBehaviour>().ToArray();

		static IEnumerable<MonoBehaviour> Scripts() => objects.ToArray().Where(o => o.activeSelf).SelectMany(Scripts);

		// Calls the script's method of that name, if it has one; what it throws is told, as Unity logs it.
		internal static void Send(Component script, string message, params object[] args)
		{
			try
			{
				script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);
			}
			catch (TargetInvocationException e)
			{
				Tell($"error in {script.GetType().Name}.{message}: {e.InnerException.Message}");
			}
		}

		// Runs to the first yield at once; `yield return 0` resumes next frame, WaitForSeconds after
		// that much game time.
		internal static void StartCoroutine(IEnumerator steps)
		{
			var routine = new Routine { steps = steps };
			routines.Add(routine);
			Step(routine);
		}

		static void Step(Routine routine)
		{
			try
			{
				if (routine.steps.MoveNext())
				{
					routine.frame = frameCount;
					routine.resumeAt = routine.steps.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
					return;
				}
			}
			catch (Exception e)
			{
				Tell($"error in a coroutine: {e.Message}");
			}
			routines.Remove(routine);
		}
	}
}
