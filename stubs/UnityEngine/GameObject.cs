// A plain stand-in of the game engine, not the engine: scene objects and their components.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class GameObject {
		public string name;
		public string tag = "Untagged";
		public bool active = true;
		public List<Component> components = new List<Component>();
		
		public GameObject (string name) {
			this.name = name;
			Host.objects.Add(this);
		}
		
		public T AddComponent<T> () where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}
		
		public T GetComponent<T> () where T : Component {
			return (T)components.Find(c => c is T);
		}
		
		public void SetActiveRecursively (bool state) {
			// Only sets the flag, which Host.Frame never reads, so the object's behaviours keep
			// running; in Unity an inactive object's behaviours stop.
			active = state;
		}
		
		public void SendMessage (string methodName, object value = null) {
			foreach (Component component in components.ToArray()) {
				Host.Call(component, methodName, value);
			}
		}
		
		public static GameObject FindGameObjectWithTag (string tag) {
			return Host.objects.Find(o => o.tag == tag);
		}
		
		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Host.objects.FindAll(o => o.tag == tag).ToArray();
		}
	}
	
	public class Component {
		public GameObject gameObject;
		
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
		public GUITexture guiTexture { get { return gameObject.GetComponent<GUITexture>(); } }
		public Collider collider { get { return gameObject.GetComponent<Collider>(); } }
		
		// Takes the object out of the scene; its behaviours and their coroutines stop.
		public static void Destroy (GameObject obj) {
			// The object leaves the scene at once; Unity destroys it at the end of the current
			// frame.
			Host.objects.Remove(obj);
		}
	}
	
	public class MonoBehaviour : Component {
		public bool started;
		
		public void StartCoroutine (IEnumerator routine) {
			Host.Resume(this, routine);
		}
	}
	
	public class AudioSource : Component {
		public AudioClip clip;
		public bool loop;
		
		public void Play () {
			PlayOneShot(clip);
		}
		
		public void PlayOneShot (AudioClip clip) {
			Console.WriteLine("sound: " + clip.name);
		}
		
		public void Stop () {
		}
	}
	
	public class GUITexture : Component {
		public Texture2D texture;
		public Rect pixelInset;
	}
	
	public class GUIText : Component {
	}
	
	public class Collider : Component {
	}
	
	public class Collision {
		public Collider collider;
		
		public Collision (Collider collider) {
			this.collider = collider;
		}
		
		public GameObject gameObject { get { return collider.gameObject; } }
	}
	
	public class Texture2D {
		public string name;
	}
	
	public class AudioClip {
		public string name;
	}
	
	public class Font {
	}
	
	public class Material {
	}
	
	public class GUIStyle {
	}
	
	public class GUISkin {
		public GUIStyle textField = new GUIStyle();
		public GUIStyle textArea = new GUIStyle();
	}
}
