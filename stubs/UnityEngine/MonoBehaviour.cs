// Stand-in for the Unity engine, which can't be had here: the script lifecycle, coroutines and the
// player loop. Time.RunFrame, which Unity lacks, is the host's call that runs one frame.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal static List<MonoBehaviour> all = new List<MonoBehaviour>();

		private class Routine
		{
			public IEnumerator body;
			public double resumeAt;
			public int frame;
		}

		private List<Routine> routines = new List<Routine>();
		private bool awake, onEnableCalled, started;

		public static void print(object message)
		{
			System.Console.WriteLine(message);
		}

		/// <summary>
		/// The routine runs at once up to its first yield; it stops for good when the GameObject is
		/// deactivated.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy)
				print("Coroutine couldn't be started because the game object '" + gameObject.name + "' is inactive!");
			else
				Step(new Routine { body = routine });
		}

		private void Step(Routine routine)
		{
			routines.Remove(routine);
			if (!routine.body.MoveNext() || !gameObject.activeInHierarchy)
				return;
			routine.frame = Time.frameCount;
			routine.resumeAt = Time.timeAsDouble + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0);
			routines.Add(routine);
		}

		/// <summary>
		/// Awake once, when first active in the hierarchy, then OnEnable; OnDisable when deactivated.
		/// </summary>
		internal void Activate(bool on)
		{
			if (on && !awake)
			{
				awake = true;
				Call("Awake");
			}
			if (!on)
				routines.Clear();
			if (on == onEnableCalled || (on && !enabled))
				return;
			onEnableCalled = on;
			Call(on ? "OnEnable" : "OnDisable");
		}

		private void Call(string method)
		{
			GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, System.Type.EmptyTypes)
				?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		internal override Component Clone(GameObject owner)
		{
			var copy = (MonoBehaviour)base.Clone(owner);
			copy.routines = new List<Routine>();
			copy.awake = copy.onEnableCalled = copy.started = false;
			all.Add(copy);
			return copy;
		}

		/// <summary>
		/// One frame: Start where due, Update, then the coroutines whose wait is over, earliest due
		/// first; a routine that yielded null is due from the time it yielded.
		/// </summary>
		internal static void RunFrame()
		{
			var live = all.Where(behaviour => behaviour.enabled && behaviour.gameObject.activeInHierarchy).ToArray();
			foreach (var behaviour in live.Where(behaviour => !behaviour.started))
			{
				behaviour.started = true;
				behaviour.Call("Start");
			}
			foreach (var behaviour in live)
				behaviour.Call("Update");
			var due = all.SelectMany(behaviour => behaviour.routines.Select(routine => (behaviour, routine)))
				.Where(pair => pair.routine.frame < Time.frameCount && Time.timeAsDouble >= pair.routine.resumeAt)
				.OrderBy(pair => pair.routine.resumeAt).ToArray();
			foreach (var (behaviour, routine) in due)
				if (behaviour.routines.Contains(routine))
					behaviour.Step(routine);
		}
	}

	public static class Time
	{
		public static float deltaTime { get; private set; }
		public static double timeAsDouble { get; private set; }
		public static float time => (float)timeAsDouble;
		public static int frameCount { get; private set; }

		/// <summary>
		/// The host's call, which Unity lacks: runs one frame that lasts deltaTime seconds.
		/// </summary>
		public static void RunFrame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			timeAsDouble += deltaTime;
			frameCount++;
			MonoBehaviour.RunFrame();
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
