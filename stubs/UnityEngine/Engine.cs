// A plain stand-in for the Unity engine, not a rebuild of it: time, input, randomness and the
// frame loop. Engine is the stand-in's own hook, through which the start lays out and runs a scene.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Time
	{
		public const float deltaTime = 0.02f;
	}

	public static class Input
	{
		// Axis and button values by name; a button is held while its value is not 0.
		public static Dictionary<string, float> state = new Dictionary<string, float>();

		public static float GetAxis(string axisName)
		{
			float value;
			state.TryGetValue(axisName, out value);
			return value;
		}

		public static bool GetButton(string buttonName)
		{
			return GetAxis(buttonName) != 0;
		}
	}

	public static class Random
	{
		private static System.Random generator = new System.Random();

		public static float Range(float min, float max)
		{
			return min + (float)generator.NextDouble() * (max - min);
		}
	}

	public static class Engine
	{
		public static List<GameObject> scene = new List<GameObject>();

		// One frame: Start once for each new behaviour, then physics, then Update and LateUpdate on all.
		public static void Step()
		{
			MonoBehaviour[] all = scene.SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray();
			foreach (MonoBehaviour b in all.Where(b => !b.started))
			{
				b.started = true;
				Call(b, "Start");
			}
			foreach (Rigidbody r in scene.SelectMany(g => g.components).OfType<Rigidbody>())
				r.transform.position += r.velocity * Time.deltaTime;
			foreach (string method in new[] { "Update", "LateUpdate" })
				foreach (MonoBehaviour b in all) Call(b, method);
		}

		private static void Call(MonoBehaviour b, string method)
		{
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(b, null);
		}
	}
}
