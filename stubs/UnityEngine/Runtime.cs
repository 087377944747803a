// Stand-in for the Unity engine (not Unity itself): clock, input, pointing, assets and the application.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Time {
		public const float frame = 0.02f;
		public static float time { get; internal set; }
		/// <summary>
		/// Fixed at 0.02 times timeScale in this stub, unlike Unity, where it is the measured time
		/// of the last frame.
		/// </summary>
		public static float deltaTime { get { return frame * timeScale; } }
		/// <summary>
		/// Equals deltaTime in this stub, unlike Unity, which smooths it over frames.
		/// </summary>
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float timeScale = 1;
	}

	public enum KeyCode { None, Alpha0, B, C, Comma, G, H, I, J, K, L, LeftShift, O, P, RightShift, V, X, Y, Z }

	// What the start or a test presses: keys, buttons and mouse buttons held or for one frame,
	// the pointer position, axes and typed text.
	public static class Input {
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static readonly HashSet<string> buttons = new HashSet<string>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly bool[] mouse = new bool[3];
		public static Vector3 mousePosition { get; set; }
		public static string inputString { get; private set; } = string.Empty;

		public static bool GetKey(KeyCode key){ return held.Contains(key) || down.Contains(key); }
		public static bool GetKeyDown(KeyCode key){ return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key){ return up.Contains(key); }
		public static bool GetButtonDown(string buttonName){ return buttons.Contains(buttonName); }
		public static float GetAxis(string axisName){ float v; return axes.TryGetValue(axisName, out v) ? v : 0; }
		public static bool GetMouseButtonDown(int button){ return mouse[button]; }

		public static void PressKey(KeyCode key){ down.Add(key); }
		public static void HoldKey(KeyCode key, bool hold){
			if(hold){ if(held.Add(key)) down.Add(key); }
			else if(held.Remove(key)) up.Add(key);
		}
		public static void PressButton(string buttonName){ buttons.Add(buttonName); }
		public static void PressMouse(int button){ mouse[button] = true; }
		public static void SetAxis(string axisName, float value){ axes[axisName] = value; }
		public static void Type(string text){ inputString = text; }

		// One frame's presses end with the frame.
		internal static void EndFrame(){
			down.Clear(); up.Clear(); buttons.Clear();
			mouse[0] = mouse[1] = mouse[2] = false;
			inputString = string.Empty;
		}
		internal static void Reset(){
			EndFrame(); held.Clear(); axes.Clear(); mousePosition = Vector3.zero;
		}
	}

	public static class Physics {
		// Hits the object that the start or a test points at, when its layer is in the mask.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance){ return Raycast(ray, out hitInfo, maxDistance, ~(1 << 2)); }
		/// <summary>
		/// The ray and maxDistance are ignored in this stub: it hits Engine.pointed at that
		/// object's position, unlike Unity, which casts the ray against colliders.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask){
			hitInfo = new RaycastHit();
			GameObject p = Engine.pointed;
			if(p == null || !p.activeInHierarchy || (layerMask & (1 << p.layer)) == 0) return false;
			Collider c = p.GetComponent<Collider>();
			if(!c.enabled) return false;
			hitInfo.transform = p.transform;
			hitInfo.point = p.transform.position;
			return true;
		}
	}

	public static class Resources {
		static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
		static readonly HashSet<string> prefabs = new HashSet<string> { "player", "i", "i2", "i3", "txtGet", "txtGet2", "txtError", "txtSkill", "txtScore", "txtF", "target", "construct", "pclicky", "clickBurst", "clickBurst2" };

		static bool IsPrefab(string path){ return prefabs.Contains(path) || path.StartsWith("haz/") || path.StartsWith("proj/") || path.StartsWith("e/") || path.StartsWith("exp/"); }

		// One blank asset per path: a sound under Au/, a prefab, or else a material.
		public static Object Load(string path){
			Object o;
			// Any path gives an asset in this stub, unlike Unity, where a path with no asset gives
			// null.
			if(cache.TryGetValue(path, out o)) return o;
			if(path.StartsWith("Au/")) o = new AudioClip();
			else if(IsPrefab(path)) o = Prefab(path);
			else o = new Material();
			o.name = path;
			cache[path] = o;
			return o;
		}

		public static T Load<T>(string path) where T : Object {
			Object o;
			if(cache.TryGetValue(path, out o) && o is T) return (T)o;
			o = typeof(T) == typeof(GameObject) ? Prefab(path) : (Object)Activator.CreateInstance(typeof(T));
			o.name = path;
			cache[path] = o;
			return (T)o;
		}

		// A blank prefab with one blank child; the player's is on layer 8, as the game's prefab is.
		static GameObject Prefab(string path){
			GameObject go = new GameObject(path, false);
			go.placeholder = true;
			if(path == "player") go.layer = 8;
			GameObject child = new GameObject(path + "0", false);
			child.placeholder = true;
			child.transform.SetParentLocal(go.transform);
			return go;
		}

		/// <summary>
		/// Does nothing in this stub, unlike Unity, which unloads unreferenced assets.
		/// </summary>
		public static void UnloadUnusedAssets(){ }
		internal static void Reset(){ cache.Clear(); }
	}

	public static class Application {
		public static void LoadLevel(int index){ Engine.pendingLevel = index; }
		public static void Quit(){ Engine.quitting = true; }
		/// <summary>
		/// Only logs the address in this stub, unlike Unity, which opens it in the browser.
		/// </summary>
		public static void OpenURL(string url){ Engine.Print("OpenURL " + url); }
	}

	public struct Resolution {
		public int width, height;
	}

	public static class Screen {
		public static Resolution currentResolution = new Resolution { width = 1920, height = 1080 };
		public static bool fullScreen = true;
		public static void SetResolution(int width, int height, bool fullscreen){
			currentResolution = new Resolution { width = width, height = height };
			fullScreen = fullscreen;
		}
	}

	public static class Cursor {
		public static bool visible = true;
	}
}
