// Stand-in for the Unity engine (not Unity itself): the world of one process. It holds the
// scene, runs frames (Start, Update, coroutines on a simulated clock), delivers messages,
// and lets the host program or a test load scenes, point, touch and read the texts on show.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	/// <summary>
	/// Keeps every scene object in one static list and drives its scripts by reflection. LoadScene
	/// and Add hold the building flag while components go on, and Clone creates components
	/// directly, so Awake and OnEnable come only once all of an object's scripts are in place.
	/// Frame advances the clock, then runs in order the actions queued by Later, Start for scripts
	/// not yet started, Update, and the coroutines that are due. Messages find their method by name
	/// and argument count through FindMethod, whose lookups are cached per type. Exceptions from
	/// invoked script methods and from coroutine steps are logged to Errors and printed, and the
	/// frame goes on.
	/// </summary>
	public static class Engine {
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Action> later = new List<Action>();
		static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static readonly Type[] onDemand = { typeof(AudioSource), typeof(Renderer), typeof(Animation), typeof(NetworkView), typeof(Collider), typeof(Rigidbody), typeof(TextMesh), typeof(Camera) };
		static bool building;
		public static int frameCount { get; private set; }
		public static int loadedLevel { get; private set; } = -1;
		public static GameObject pointed;
		public static int? pendingLevel;
		public static bool quitting;
		public static readonly List<string> Log = new List<string>();
		public static readonly List<string> Errors = new List<string>();

		public static void Print(string line){
			Log.Add(line);
			Console.WriteLine(line);
		}

		static void Fail(Exception e){
			if(e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			string line = e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace;
			Errors.Add(line);
			Print(line);
		}

		// ---- the host's part ----

		public static void RegisterScene(int index, Action build){ scenes[index] = build; }

		// Ends the current scene's objects and builds scene n; its scripts wake once it is built.
		public static void LoadScene(int index){
			pendingLevel = null;
			foreach(GameObject go in objects.ToArray()){
				if(go.tr.parent == null) DestroyObject(go);
			}
			objects.Clear();
			coroutines.Clear();
			pointed = null;
			loadedLevel = index;
			building = true;
			try { scenes[index](); }
			finally { building = false; }
			foreach(GameObject go in objects.ToArray()){
				if(go.activeInHierarchy) Wake(go);
			}
			SendToAll("OnLevelWasLoaded", index);
		}

		// Puts a fresh world in place: no objects, clock at 0, nothing pressed, no network.
		public static void Reset(){
			foreach(GameObject go in objects.ToArray()) go.destroyed = true;
			objects.Clear(); coroutines.Clear(); later.Clear(); Log.Clear(); Errors.Clear();
			pointed = null; pendingLevel = null; quitting = false; loadedLevel = -1; frameCount = 0;
			Time.time = 0; Time.timeScale = 1;
			Input.Reset(); Resources.Reset();
			Network.isServer = false; Network.isClient = false;
		}

		// One frame: what was put off, Start, Update, then the coroutines that are due.
		public static void Frame(){
			if(pendingLevel.HasValue) LoadScene(pendingLevel.Value);
			frameCount++;
			Time.time += Time.deltaTime;
			Action[] due = later.ToArray();
			later.Clear();
			foreach(Action a in due) a();
			List<MonoBehaviour> live = Behaviours();
			foreach(MonoBehaviour b in live){
				if(b.started || !Runs(b)) continue;
				b.started = true;
				Call(b, "Start");
			}
			foreach(MonoBehaviour b in live){
				if(b.started && Runs(b)) Call(b, "Update");
			}
			foreach(Coroutine c in coroutines.ToArray()){
				if(c.done || !c.owner || !c.owner.gameObject.activeInHierarchy){ c.done = true; continue; }
				if(c.waitFor != null ? c.waitFor.done : c.resumeAt >= 0 ? Time.time >= c.resumeAt - 1e-4f : frameCount > c.waitFrame) Step(c);
			}
			coroutines.RemoveAll(c => c.done);
			Input.EndFrame();
			if(quitting) SendToAll("OnApplicationQuit");
		}

		public static void Run(float seconds){
			int frames = (int)Math.Ceiling(seconds / Time.frame);
			for(int i = 0; i < frames && !quitting; i++) Frame();
		}

		public static void Later(Action a){ later.Add(a); }

		// Puts an object carrying these scripts into the scene, as a prefab or the spawner would;
		// its scripts wake once all are on it.
		public static GameObject Add(string name, params string[] scripts){
			GameObject go = new GameObject(name);
			building = true;
			try { foreach(string s in scripts) go.AddComponent(FindType(s)); }
			finally { building = false; }
			Wake(go);
			return go;
		}

		// Calls the method of that name and argument count on the object's scripts, as another
		// script holding a reference to them would.
		public static void Call(GameObject go, string name, params object[] args){
			if(args.Length <= 1){ Send(go, name, args.Length == 1 ? args[0] : null, args.Length == 1, SendMessageOptions.RequireReceiver); return; }
			foreach(Component c in go.components.ToArray()){
				MethodInfo m = c is MonoBehaviour ? FindMethod(c.GetType(), name, args.Length) : null;
				if(m != null) Invoke((MonoBehaviour)c, m, args);
			}
		}

		// The object named so, an active one first; null when the scene has none.
		public static GameObject Find(string name){
			GameObject found = null;
			foreach(GameObject go in objects){
				if(go.destroyed || go.name != name) continue;
				if(go.activeInHierarchy) return go;
				if(found == null) found = go;
			}
			return found;
		}

		public static IEnumerable<GameObject> All(){ return objects.Where(o => !o.destroyed); }

		// Points at an object, as the mouse would over its collider: the one left gets
		// OnMouseExit and the new one OnMouseEnter.
		public static void Point(GameObject go){
			if(pointed != go){
				if(pointed != null && !pointed.destroyed) Send(pointed, "OnMouseExit", null, false, SendMessageOptions.DontRequireReceiver);
				Send(go, "OnMouseEnter", null, false, SendMessageOptions.DontRequireReceiver);
			}
			pointed = go;
			Input.mousePosition = go.transform.position;
		}

		// The two objects' colliders touch: each gets OnTriggerEnter with the other's.
		public static void Touch(GameObject a, GameObject b){
			Send(a, "OnTriggerEnter", b.GetComponent<Collider>(), true, SendMessageOptions.DontRequireReceiver);
			Send(b, "OnTriggerEnter", a.GetComponent<Collider>(), true, SendMessageOptions.DontRequireReceiver);
		}
		public static void Untouch(GameObject a, GameObject b){
			Send(a, "OnTriggerExit", b.GetComponent<Collider>(), true, SendMessageOptions.DontRequireReceiver);
			Send(b, "OnTriggerExit", a.GetComponent<Collider>(), true, SendMessageOptions.DontRequireReceiver);
		}

		// Every active text mesh that has text, with its object's name.
		public static IEnumerable<KeyValuePair<string, string>> Texts(){
			foreach(GameObject go in objects.ToArray()){
				if(!go.activeInHierarchy) continue;
				foreach(Component c in go.components){
					TextMesh t = c as TextMesh;
					if(t != null && !string.IsNullOrEmpty(t.text)) yield return new KeyValuePair<string, string>(go.name, t.text);
				}
			}
		}

		// ---- what the objects call ----

		internal static void Register(GameObject go){ objects.Add(go); }
		internal static bool IsAsset(GameObject go){ return !objects.Contains(go); }

		internal static GameObject FindTagged(string tag){
			foreach(GameObject go in objects){
				if(!go.destroyed && go.tag == tag && go.activeInHierarchy) return go;
			}
			return null;
		}

		internal static Type FindType(string name){
			foreach(Assembly a in AppDomain.CurrentDomain.GetAssemblies()){
				Type t = a.GetType(name) ?? a.GetType("UnityEngine." + name);
				if(t != null && typeof(Component).IsAssignableFrom(t)) return t;
			}
			return null;
		}

		// The engine's components are there on first use, as the scenes would have carried them;
		// on a blank placeholder, so is any script asked for.
		internal static bool AddsOnDemand(GameObject go, Type type){
			if(onDemand.Contains(type) || type == typeof(ParticleSystem)) return true;
			return go.placeholder && typeof(MonoBehaviour).IsAssignableFrom(type) && !type.IsAbstract;
		}

		internal static void Added(Component c){
			if(!building && c.gameObject.activeInHierarchy && objects.Contains(c.gameObject)) Wake(c);
		}

		static void Wake(GameObject go){
			foreach(Component c in go.components.ToArray()) Wake(c);
		}

		static void Wake(Component c){
			MonoBehaviour b = c as MonoBehaviour;
			if(b == null || b.awoken || b.destroyed) return;
			b.awoken = true;
			Fill(b);
			Call(b, "Awake");
			if(b.enabled && !b.destroyed) Call(b, "OnEnable");
		}

		// What the scene would have set: every public engine-object field left null, and every null
		// element of such a public array, gets a blank placeholder named after the field.
		static void Fill(MonoBehaviour b){
			foreach(FieldInfo f in b.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)){
				if(typeof(Object).IsAssignableFrom(f.FieldType)){
					if(ReferenceEquals(f.GetValue(b), null)) f.SetValue(b, Blank(f.FieldType, f.Name));
				}
				else if(f.FieldType.IsArray && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType())){
					Array arr = (Array)f.GetValue(b);
					if(arr == null) continue;
					for(int i = 0; i < arr.Length; i++){
						if(ReferenceEquals(arr.GetValue(i), null)) arr.SetValue(Blank(f.FieldType.GetElementType(), f.Name + "[" + i + "]"), i);
					}
				}
			}
		}

		static Object Blank(Type type, string name){
			if(type == typeof(GameObject) || type == typeof(Object)){
				GameObject go = new GameObject(name);
				go.placeholder = true;
				return go;
			}
			if(typeof(Component).IsAssignableFrom(type)){
				GameObject go = new GameObject(name);
				go.placeholder = true;
				return type == typeof(Transform) ? go.transform : go.GetComponent(type) ?? go.AddComponent(type);
			}
			Object o = (Object)Activator.CreateInstance(type);
			o.name = name;
			return o;
		}

		internal static void ActiveChanged(GameObject go, bool now){
			foreach(Transform t in Tree(go.transform)){
				GameObject g = t.gameObject;
				if(g != go && !g.active) continue;
				foreach(Component c in g.components.ToArray()){
					MonoBehaviour b = c as MonoBehaviour;
					if(b == null) continue;
					if(now){
						if(!b.awoken){ if(!building) Wake(b); }
						else if(b.enabled) Call(b, "OnEnable");
					}
					else{
						if(b.awoken && b.enabled) Call(b, "OnDisable");
						foreach(Coroutine co in coroutines) if(co.owner == b) co.done = true;
					}
				}
			}
		}

		static IEnumerable<Transform> Tree(Transform t){
			yield return t;
			foreach(Transform c in t.children.ToArray()){
				foreach(Transform d in Tree(c)) yield return d;
			}
		}

		internal static void DestroyObject(GameObject go){
			foreach(Transform t in Tree(go.tr).Reverse()){
				GameObject g = t.gameObject;
				if(g.destroyed) continue;
				bool wasActive = g.activeInHierarchy;
				foreach(Component c in g.components.ToArray()){
					MonoBehaviour b = c as MonoBehaviour;
					if(b != null && b.awoken){
						if(wasActive && b.enabled) Call(b, "OnDisable");
						Call(b, "OnDestroy");
					}
					c.destroyed = true;
				}
				g.destroyed = true;
				objects.Remove(g);
			}
			if(go.tr.parent != null) go.tr.parent.children.Remove(go.tr);
			if(pointed == go) pointed = null;
		}

		internal static void DestroyComponent(Component c){
			MonoBehaviour b = c as MonoBehaviour;
			if(b != null && b.awoken) Call(b, "OnDestroy");
			c.destroyed = true;
			c.gameObject.components.Remove(c);
		}

		// A copy of the object, its children and its components' fields; references inside the
		// copied tree point at the copies.
		internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation){
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(original, null, map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach(KeyValuePair<Object, Object> pair in map.ToArray()){
				if(pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
			}
			foreach(Transform t in Tree(copy.transform)){
				if(t.gameObject.activeInHierarchy) Wake(t.gameObject);
			}
			return copy;
		}

		static GameObject CloneTree(GameObject o, Transform parent, Dictionary<Object, Object> map){
			GameObject c = new GameObject(parent == null ? o.name + "(Clone)" : o.name, true);
			c.tag = o.tag; c.layer = o.layer; c.active = o.active; c.placeholder = o.placeholder;
			c.transform.localPosition = o.transform.localPosition;
			c.transform.localRotation = o.transform.localRotation;
			c.transform.localScale = o.transform.localScale;
			if(parent != null) c.transform.SetParentLocal(parent);
			map[o] = c; map[o.transform] = c.transform;
			foreach(Component k in o.components){
				if(k is Transform) continue;
				Component n = (Component)Activator.CreateInstance(k.GetType());
				n.owner = c;
				c.components.Add(n);
				map[k] = n;
			}
			foreach(Transform child in o.transform.children) CloneTree(child.gameObject, c.transform, map);
			return c;
		}

		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map){
			for(Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType){
				// Copies every instance field, public or private, down to Component. Values are
				// shared, except that engine objects inside the copied tree are remapped to their
				// copies, and arrays are shallow-cloned with their elements remapped. Unity's
				// Instantiate copies only serialized fields and leaves other private fields at
				// their initial values.
				foreach(FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)){
					if(f.DeclaringType.Namespace == "UnityEngine" && (f.Name == "awoken" || f.Name == "started")) continue;
					object v = f.GetValue(from);
					Object uo = v as Object;
					if(!ReferenceEquals(uo, null) && map.ContainsKey(uo)) v = map[uo];
					else if(v is Array){
						Array a = (Array)((Array)v).Clone();
						for(int i = 0; i < a.Length; i++){
							Object e = a.GetValue(i) as Object;
							if(!ReferenceEquals(e, null) && map.ContainsKey(e)) a.SetValue(map[e], i);
						}
						v = a;
					}
					f.SetValue(to, v);
				}
			}
		}

		static List<MonoBehaviour> Behaviours(){
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach(GameObject go in objects.ToArray()){
				if(!go.activeInHierarchy) continue;
				foreach(Component c in go.components){
					MonoBehaviour b = c as MonoBehaviour;
					if(b != null) list.Add(b);
				}
			}
			return list;
		}

		static bool Runs(MonoBehaviour b){ return b.awoken && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy; }

		// A method of that name, of any access, on the type or its bases.
		internal static MethodInfo FindMethod(Type type, string name, int args){
			string key = type.FullName + "." + name + "/" + args;
			MethodInfo found;
			if(methods.TryGetValue(key, out found)) return found;
			for(Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType){
				foreach(MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)){
					if(m.Name == name && (args < 0 ? m.GetParameters().Length <= 1 : m.GetParameters().Length == args)){ found = m; break; }
				}
			}
			methods[key] = found;
			return found;
		}

		static void Call(MonoBehaviour b, string name){
			MethodInfo m = FindMethod(b.GetType(), name, 0);
			if(m != null) Invoke(b, m, new object[0]);
		}

		internal static void Invoke(MonoBehaviour b, MethodInfo m, object[] args){
			try {
				ParameterInfo[] ps = m.GetParameters();
				object[] pass = new object[ps.Length];
				for(int i = 0; i < ps.Length; i++){
					object a = i < args.Length ? args[i] : null;
					Type pt = ps[i].ParameterType;
					if(a != null && !pt.IsInstanceOfType(a) && a is IConvertible && typeof(IConvertible).IsAssignableFrom(pt)) a = Convert.ChangeType(a, pt);
					if(a == null && pt.IsValueType) a = Activator.CreateInstance(pt);
					pass[i] = a;
				}
				object r = m.Invoke(b, pass);
				IEnumerator e = r as IEnumerator;
				if(e != null) StartCoroutine(b, e);
			}
			catch(Exception e){
				Fail(e);
			}
		}

		internal static void Send(GameObject go, string name, object value, bool hasValue, SendMessageOptions options){
			bool found = false;
			if(go.activeInHierarchy){
				foreach(Component c in go.components.ToArray()){
					MonoBehaviour b = c as MonoBehaviour;
					if(b == null || b.destroyed) continue;
					MethodInfo m = hasValue ? FindMethod(b.GetType(), name, 1) ?? FindMethod(b.GetType(), name, 0) : FindMethod(b.GetType(), name, 0);
					if(m == null) continue;
					found = true;
					Invoke(b, m, hasValue ? new object[] { value } : new object[0]);
				}
			}
			if(!found && options == SendMessageOptions.RequireReceiver) Print("SendMessage " + name + " has no receiver!");
		}

		internal static void SendToAll(string name){ SendToAll(name, null); }
		internal static void SendToAll(string name, object value){
			foreach(GameObject go in objects.ToArray()){
				if(!go.destroyed) Send(go, name, value, value != null, SendMessageOptions.DontRequireReceiver);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine){
			Coroutine c = new Coroutine { routine = routine, owner = owner };
			Step(c);
			if(!c.done) coroutines.Add(c);
			return c;
		}

		// Runs the routine to its next yield and notes what it waits for.
		static void Step(Coroutine c){
			c.waitFor = null; c.resumeAt = -1; c.waitFrame = -1;
			bool more;
			try { more = c.routine.MoveNext(); }
			catch(Exception e){ Fail(e); more = false; }
			if(!more){ c.done = true; return; }
			object y = c.routine.Current;
			// Anything else yielded, null and WaitForEndOfFrame included, resumes in the coroutine
			// pass of the next frame. In Unity, WaitForEndOfFrame resumes at the end of the
			// current frame.
			if(y is WaitForSeconds) c.resumeAt = Time.time + ((WaitForSeconds)y).seconds;
			else if(y is Coroutine) c.waitFor = (Coroutine)y;
			else if(y is IEnumerator) c.waitFor = StartCoroutine(c.owner, (IEnumerator)y);
			else c.waitFrame = frameCount;
		}
	}
}
