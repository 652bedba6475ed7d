// Stand-in for the Unity engine and its ad service, which no registry serves: only the members that
// the scripts and their start call. A scene is the list of GameObjects made since it was cleared; no
// hierarchy, frame loop or rendering. Sound and ads print a line instead.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {

		// The scripts of that type on active objects, in an array of that type, as Unity returns it.
		public static Object[] FindObjectsOfType(Type type){
			Component[] found = GameObject.scene.Where(obj => obj.activeSelf).SelectMany(obj => obj.components).Where(type.IsInstanceOfType).ToArray();
			Array typed = Array.CreateInstance(type, found.Length);
			found.CopyTo(typed, 0);
			return (Object[])typed;
		}

		public static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();
	}

	public class GameObject : Object {

		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public string name;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name){
			this.name = name;
			scene.Add(this);
		}

		public static GameObject FindGameObjectWithTag(string tag) => scene.Find(obj => obj.activeSelf && obj.tag == tag);

		public T AddComponent<T>() where T : Component, new(){
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		// Calls each script's OnEnable or OnDisable, and its Start once, right after its first enable.
		public void SetActive(bool value){
			if(activeSelf == value) return;
			activeSelf = value;
			foreach(Component component in components.ToArray()){
				call(component, value ? "OnEnable" : "OnDisable", null);
				if(value && !component.started){
					component.started = true;
					call(component, "Start", null);
				}
			}
		}

		// Calls the method on each script of an active object, with the value when it takes one.
		public void SendMessage(string method_name, object value = null){
			bool received = false;
			foreach(Component component in activeSelf ? components.ToArray() : new Component[0]){
				received |= call(component, method_name, value);
			}
			if(!received) Console.WriteLine("SendMessage " + method_name + " has no receiver!");
		}

		static bool call(Component component, string method_name, object value){
			MethodInfo method = component.GetType().GetMethod(method_name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[]{ value });
			return method != null;
		}
	}

	public class Component : Object {

		public GameObject gameObject { get; internal set; }
		internal bool started;

		public void SendMessage(string method_name) => gameObject.SendMessage(method_name);
	}

	public class MonoBehaviour : Component {}

	public class Camera : Component {

		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
	}

	public class AudioSource : Component {

		public void Play() => Console.WriteLine(gameObject.name + " plays its sound");
	}

	public static class PlayerPrefs {

		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) => ints.GetValueOrDefault(key);

		public static void SetInt(string key, int value) => ints[key] = value;
	}

	public static class Time {

		public static float timeScale = 1;
	}
}

namespace UnityEngine.UI {

	public class Text : Component {

		public string text;
	}
}

namespace UnityEngine.Advertisements {

	public static class Advertisement {

		public static class Banner {

			public static void Hide() => Console.WriteLine("ad banner hidden");
		}
	}
}
