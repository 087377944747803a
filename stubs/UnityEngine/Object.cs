// Stand-in for the Unity engine (not Unity itself): objects, components and scripts.
// State is kept and messages are delivered; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>
	/// Objects test as null once destroyed, both through the bool conversion and through ==, as in
	/// Unity. GameObjects built through the public constructors register with Engine and hold their
	/// Transform as their first component. AddComponent, SetActive and Destroy hand off to Engine
	/// for waking, the enable and disable callbacks, and teardown. Transform stores local position,
	/// rotation and scale and derives the world values through its parent chain.
	/// </summary>
	public class Object {
		internal bool destroyed;
		string objName = string.Empty;
		public virtual string name { get { return objName; } set { objName = value; } }

		static bool IsNull(Object o){ return ReferenceEquals(o, null) || o.destroyed; }
		public static implicit operator bool(Object o){ return !IsNull(o); }
		public static bool operator ==(Object a, Object b){
			bool an = IsNull(a), bn = IsNull(b);
			if(an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b){ return !(a == b); }
		public override bool Equals(object o){ return o is Object ? this == (Object)o : (o == null && destroyed); }
		public override int GetHashCode(){ return base.GetHashCode(); }
		public override string ToString(){ return name; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation){
			GameObject go = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = Engine.Clone(go, position, rotation);
			if(original is GameObject) return copy;
			return copy.GetComponent(original.GetType());
		}
		public static Object Instantiate(Object original){
			GameObject go = original as GameObject ?? ((Component)original).gameObject;
			return Instantiate(original, go.transform.position, go.transform.rotation);
		}
		/// <summary>
		/// Destruction happens at once: the scripts' OnDisable and OnDestroy run, and the object
		/// tests as null before Destroy returns. Unity defers destroying the object until the end
		/// of the current frame.
		/// </summary>
		public static void Destroy(Object obj){
			if(IsNull(obj)) return;
			if(obj is GameObject) Engine.DestroyObject((GameObject)obj);
			else if(obj is Component) Engine.DestroyComponent((Component)obj);
			else obj.destroyed = true;
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		internal bool active = true;
		internal bool placeholder;
		internal readonly List<Component> components = new List<Component>();
		internal Transform tr;
		// As in Unity, a destroyed object's transform can no longer be read.
		public Transform transform { get { if(destroyed) throw new NullReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it."); return tr; } }

		public GameObject() : this("New Game Object"){ }
		public GameObject(string name) : this(name, true){ }
		internal GameObject(string name, bool inScene){
			this.name = name;
			tr = new Transform();
			tr.owner = this;
			components.Add(tr);
			if(inScene) Engine.Register(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (tr.parent == null || tr.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value){
			if(active == value) return;
			bool was = activeInHierarchy;
			active = value;
			bool now = activeInHierarchy;
			if(was != now) Engine.ActiveChanged(this, now);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type){
			Component c = (Component)Activator.CreateInstance(type);
			c.owner = this;
			components.Add(c);
			Engine.Added(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type){
			foreach(Component c in components){
				if(type.IsInstanceOfType(c)) return c;
			}
			// When the object lacks the component, the engine types on Engine's list, and any
			// concrete script on a placeholder, are added and returned. Unity's GetComponent gives
			// null in this case instead.
			if(Engine.AddsOnDemand(this, type)) return AddComponent(type);
			return null;
		}
		public Component GetComponent(string type){
			foreach(Component c in components){
				for(Type t = c.GetType(); t != null; t = t.BaseType){
					if(t.Name == type) return c;
				}
			}
			Type found = Engine.FindType(type);
			return found == null ? null : GetComponent(found);
		}

		public void SendMessage(string methodName){ Engine.Send(this, methodName, null, false, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options){ Engine.Send(this, methodName, null, false, options); }
		public void SendMessage(string methodName, object value){ Engine.Send(this, methodName, value, true, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value, SendMessageOptions options){ Engine.Send(this, methodName, value, true, options); }
	}

	public class Component : Object {
		internal GameObject owner;
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
		public Component GetComponent(string type){ return owner.GetComponent(type); }
		public void SendMessage(string methodName){ owner.SendMessage(methodName); }
		public void SendMessage(string methodName, object value){ owner.SendMessage(methodName, value); }
		public void SendMessage(string methodName, object value, SendMessageOptions options){ owner.SendMessage(methodName, value, options); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine){ return Engine.StartCoroutine(this, routine); }
		public void StopCoroutine(Coroutine routine){ if(routine != null) routine.done = true; }
		public static void print(object message){ Engine.Print(message == null ? "Null" : message.ToString()); }
	}

	public class Transform : Component {
		Vector3 local;
		Quaternion localRot = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return local; } set { local = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
		Vector3 lossyScale { get { return parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); } }

		public Vector3 position {
			get { return parentT == null ? local : parentT.position + parentT.rotation * Vector3.Scale(parentT.lossyScale, local); }
			set {
				if(parentT == null){ local = value; return; }
				Vector3 d = Inverse(parentT.rotation) * (value - parentT.position);
				Vector3 s = parentT.lossyScale;
				local = new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
			}
		}
		public Quaternion rotation {
			get { return parentT == null ? localRot : parentT.rotation * localRot; }
			set { localRot = parentT == null ? value : Inverse(parentT.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		static Quaternion Inverse(Quaternion q){ return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		public Transform parent {
			get { return parentT; }
			set {
				Vector3 p = position; Quaternion r = rotation;
				if(parentT != null) parentT.children.Remove(this);
				parentT = value;
				if(value != null) value.children.Add(this);
				position = p; rotation = r;
			}
		}
		internal void SetParentLocal(Transform p){ parentT = p; p.children.Add(this); }

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index){ return children[index]; }
		public Transform FindChild(string childName){
			foreach(Transform c in children){
				if(c.gameObject.name == childName) return c;
			}
			if(!gameObject.placeholder) return null;
			// A blank placeholder stands for a prefab or scene object whose children are not written.
			GameObject blank = new GameObject(childName, !Engine.IsAsset(gameObject));
			blank.placeholder = true;
			blank.layer = gameObject.layer;
			blank.transform.SetParentLocal(this);
			return blank.transform;
		}
		public void Translate(Vector3 translation){ position = position + rotation * translation; }
	}

	public class Coroutine {
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal bool done;
		internal int waitFrame = -1;
		internal float resumeAt = -1;
		internal Coroutine waitFor;
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction {
		internal float seconds;
		public WaitForSeconds(float seconds){ this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
}
