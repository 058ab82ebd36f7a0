// Stand-in for the Unity engine, its renderer and the device, written from what the scripts in src/ call.
// Nothing is drawn: GUI.DrawTexture prints the rectangle that it would fill. Player.Frame plays one frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	public enum RuntimePlatform { LinuxPlayer, IPhonePlayer, Android }
	public enum ScaleMode { StretchToFill }

	public static class SleepTimeout { public const int NeverSleep = -1; }

	public static class Screen {
		/// <summary>
		/// Fixed values, not the device's.
		/// </summary>
		public static int width = 960, height = 640, sleepTimeout;
		public static float dpi = 160f;
	}

	public static class Application { public static RuntimePlatform platform; }

	public static class Time { public static float time, deltaTime; }

	public static class Mathf {
		public static float Sqrt(float f) { return MathF.Sqrt(f); }
		public static float Pow(float f, float p) { return MathF.Pow(f, p); }
	}

	public record struct Vector3(float x, float y, float z) {
		public static readonly Vector3 zero = new(0, 0, 0), up = new(0, 1, 0);
		public static Vector3 operator *(Vector3 v, float f) { return new(v.x * f, v.y * f, v.z * f); }
	}

	public struct Quaternion { public static readonly Quaternion identity; }

	//! Just its parts: no renderer multiplies by it.
	public record struct Matrix4x4(Vector3 position, Quaternion rotation, Vector3 scale) {
		public static Matrix4x4 TRS(Vector3 position, Quaternion rotation, Vector3 scale) { return new(position, rotation, scale); }
	}

	public record struct Color(float r, float g, float b, float a) {
		public static readonly Color gray = new(0.5f, 0.5f, 0.5f, 1), red = new(1, 0, 0, 1);
	}

	public record struct Rect(float x, float y, float width, float height);

	public class Texture2D {
		private int width;
		private Color[] pixels;
		public Texture2D(int width, int height) { this.width = width; pixels = new Color[width * height]; }
		public void SetPixel(int x, int y, Color color) { pixels[y * width + x] = color; }
		// No graphics card to upload the pixels to.
		public void Apply() {}
	}

	public static class GUI {
		public static Matrix4x4 matrix;
		public static void DrawTexture(Rect position, Texture2D image, ScaleMode scaleMode = ScaleMode.StretchToFill) {
			Console.WriteLine("DrawTexture " + position);
		}
	}

	public class AsyncOperation {
		public float progress;
		public bool isDone;
		internal string sceneName;
	}

	public class Object {
		internal bool destroyed;
		/// <summary>
		/// This acts at once, where Unity waits until the frame ends; destroying a GameObject here
		/// unlists none of its components.
		/// </summary>
		public static void Destroy(Object obj) {
			obj.destroyed = true;
			Player.behaviours.Remove(obj as MonoBehaviour);
		}
		public static T FindObjectOfType<T>() where T : Object {
			return Player.behaviours.OfType<T>().FirstOrDefault();
		}
	}

	public class Transform {
		public Vector3 eulerAngles;
		public void Rotate(Vector3 eulers) {
			// This sums the angles per axis, where Unity rotates in local space; % leaves negative
			// angles negative, unlike Unity's 0 to 360.
			eulerAngles = new Vector3((eulerAngles.x + eulers.x) % 360f, (eulerAngles.y + eulers.y) % 360f, (eulerAngles.z + eulers.z) % 360f);
		}
	}

	public class GameObject : Object {
		public Transform transform = new Transform();
		public T AddComponent<T>() where T : MonoBehaviour, new() {
			T component = new T();
			component.gameObject = this;
			Player.behaviours.Add(component);
			Player.Call(component, "Awake");
			return component;
		}
	}

	public class MonoBehaviour : Object {
		public GameObject gameObject;
		internal bool started;
		public Transform transform { get { return gameObject.transform; } }

		public void Invoke(string methodName, float time) {
			StartCoroutine(InvokeAt(methodName, Time.time + time));
		}

		IEnumerator InvokeAt(string methodName, float time) {
			do {
				yield return null;
			} while(Time.time < time);
			Player.Call(this, methodName);
		}

		//! Runs at once up to the first yield, then one step a frame.
		public void StartCoroutine(IEnumerator routine) {
			if(routine.MoveNext()) {
				Player.coroutines.Add((this, routine));
			}
		}
	}

	//! The engine's frame loop, for the example and tests.
	public static class Player {
		internal static List<MonoBehaviour> behaviours = new();
		internal static List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new();

		internal static void Call(MonoBehaviour behaviour, string method) {
			MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(info != null && !behaviour.destroyed) {
				info.Invoke(behaviour, null);
			}
		}

		public static void Frame(float deltaTime) {
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			var waiting = coroutines.ToArray();
			foreach(MonoBehaviour behaviour in behaviours.ToArray()) {
				if(!behaviour.started) {
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			}
			// Any yielded value waits one frame, and routines step before Update, where Unity
			// resumes them after Update and honours what they yield.
			foreach(var coroutine in waiting) {
				if(coroutine.owner.destroyed || !coroutine.routine.MoveNext()) {
					coroutines.Remove(coroutine);
				}
			}
			foreach(string method in new[] { "Update", "OnGUI" }) {
				foreach(MonoBehaviour behaviour in behaviours.ToArray()) {
					if(behaviour.started) {
						Call(behaviour, method);
					}
				}
			}
			foreach(AsyncOperation load in SceneManager.loads.ToArray()) {
				// Progress rises by the elapsed seconds, so a load ends after one second of
				// frames, not when loading is done as in Unity.
				load.progress = Math.Min(1f, load.progress + deltaTime);
				if(load.progress >= 1f) {
					load.isDone = true;
					SceneManager.LoadScene(load.sceneName);
					break;
				}
			}
		}
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		//! What builds each scene, by name: the scene files aren't here, so the example fills this in.
		public static Dictionary<string, Action> scenes = new();
		public static string activeScene;
		internal static List<AsyncOperation> loads = new();

		public static void LoadScene(string sceneName) {
			foreach(MonoBehaviour behaviour in Player.behaviours.ToArray()) {
				Object.Destroy(behaviour);
			}
			loads.Clear();
			activeScene = sceneName;
			scenes[sceneName]();
		}

		public static AsyncOperation LoadSceneAsync(string sceneName) {
			AsyncOperation load = new AsyncOperation { sceneName = sceneName };
			loads.Add(load);
			return load;
		}
	}
}
