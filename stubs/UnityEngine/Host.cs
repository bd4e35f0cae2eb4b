// A plain stand-in of the game engine, not the engine: the frame loop that the host runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Host {
		public static List<GameObject> objects = new List<GameObject>();
		
		private class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public double until;
			public int frame;
		}
		
		private static List<Routine> routines = new List<Routine>();
		private static double now;
		private static int frame;
		
		public static List<MonoBehaviour> Behaviours () {
			return objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
		}
		
		// Destroys every object, as a level load does.
		public static void Clear () {
			objects.Clear();
			routines.Clear();
		}
		
		// Plays one frame of dt seconds, then clears the frame's input and loads a pending level.
		public static void Frame (float dt) {
			frame++;
			Time.deltaTime = dt * Time.timeScale;
			now += Time.deltaTime;
			Time.time = (float)now;
			
			List<MonoBehaviour> fresh = Behaviours().FindAll(b => !b.started);
			foreach (MonoBehaviour behaviour in fresh) {
				Call(behaviour, "Awake", null);
			}
			foreach (MonoBehaviour behaviour in fresh) {
				behaviour.started = true;
				if (objects.Contains(behaviour.gameObject)) Call(behaviour, "Start", null);
			}
			foreach (MonoBehaviour behaviour in Behaviours()) {
				if (behaviour.started && objects.Contains(behaviour.gameObject)) Call(behaviour, "Update", null);
			}
			foreach (Routine routine in routines.ToArray()) {
				if (!objects.Contains(routine.owner.gameObject)) {
					routines.Remove(routine);
				} else if (frame > routine.frame && now >= routine.until - 1e-6) {
					routines.Remove(routine);
					Resume(routine.owner, routine.body);
				}
			}
			GUI.drawn.Clear();
			foreach (MonoBehaviour behaviour in Behaviours()) {
				if (behaviour.started) Call(behaviour, "OnGUI", null);
			}
			
			Input.clicked = false;
			Input.keyUp = KeyCode.None;
			int level = Application.loading;
			if (level >= 0) {
				Application.loading = -1;
				Clear();
				Application.levels[level].Value();
			}
		}
		
		// Runs a coroutine to its next yield and keeps it until then.
		public static void Resume (MonoBehaviour owner, IEnumerator body) {
			if (!body.MoveNext()) return;
			WaitForSeconds wait = body.Current as WaitForSeconds;
			routines.Add(new Routine { owner = owner, body = body, until = now + (wait == null ? 0 : wait.seconds), frame = frame });
		}
		
		// Calls a message by name, private or public, as the engine does.
		public static void Call (object target, string name, object value) {
			MethodInfo method = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) method.Invoke(target, method.GetParameters().Length == 0 ? null : new object[] { value });
		}
	}
	
	public class WaitForSeconds {
		public float seconds;
		
		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}
}
