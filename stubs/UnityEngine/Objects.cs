// Stand-in for the Unity engine, which can't be had here: a plain host written from the scripts'
// calls. It keeps objects, their hierarchy and activation, and the script lifecycle; every
// transform is a RectTransform.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Copies a GameObject with its components and children; references inside the copy point at
		/// the copy's own parts. The copy is active, at the root.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			// Only a GameObject can be copied here, whereas Unity also accepts a component and
			// returns the copy's matching one. The copy keeps its name, where Unity appends
			// "(Clone)". It is also always made active, even from an inactive original, whereas
			// Unity keeps the original's active state.
			var map = new Dictionary<Object, Object>();
			var copy = ((GameObject)(Object)original).Copy(null, map);
			foreach (var part in map.Values)
				for (var type = part.GetType(); type != null; type = type.BaseType)
					foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (field.GetValue(part) is Object target && map.TryGetValue(target, out var own))
							field.SetValue(part, own);
			copy.SetActive(true);
			return (T)(Object)copy;
		}
	}

	public class GameObject : Object
	{
		private bool active = true;
		internal List<Component> components = new List<Component>();

		public Transform transform { get; private set; }
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name)
		{
			this.name = name;
			transform = new RectTransform { gameObject = this };
			components.Add(transform);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			if (component is MonoBehaviour behaviour)
			{
				MonoBehaviour.all.Add(behaviour);
				if (activeInHierarchy)
					behaviour.Activate(true);
			}
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			Changed(was);
		}

		internal void Changed(bool was)
		{
			if (was != activeInHierarchy)
				Propagate(!was);
		}

		private void Propagate(bool on)
		{
			if (activeInHierarchy != on)
				return;
			foreach (var behaviour in components.OfType<MonoBehaviour>().ToArray())
				behaviour.Activate(on);
			foreach (var child in transform.children.ToArray())
				if (child.gameObject.active)
					child.gameObject.Propagate(on);
		}

		internal IEnumerable<GameObject> Hierarchy(bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy)
				return Enumerable.Empty<GameObject>();
			return new[] { this }.Concat(transform.children.SelectMany(child => child.gameObject.Hierarchy(includeInactive)));
		}

		internal GameObject Copy(Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(name) { active = parent != null && active };
			copy.components.Clear();
			map[this] = copy;
			foreach (var component in components)
			{
				var part = component.Clone(copy);
				map[component] = part;
				copy.components.Add(part);
			}
			copy.transform = (Transform)map[transform];
			copy.transform.parent = parent;
			parent?.children.Add(copy.transform);
			foreach (var child in transform.children)
				child.gameObject.Copy(copy.transform, map);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>()
		{
			return GetComponentsInChildren<T>(false).FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			return gameObject.Hierarchy(includeInactive).SelectMany(go => go.components.OfType<T>()).ToArray();
		}

		internal virtual Component Clone(GameObject owner)
		{
			var copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();

		public Transform parent { get; internal set; }
		public Vector3 localScale = Vector3.one;

		public void SetParent(Transform newParent)
		{
			bool was = gameObject.activeInHierarchy;
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
			gameObject.Changed(was);
		}

		internal override Component Clone(GameObject owner)
		{
			var copy = (Transform)base.Clone(owner);
			copy.children = new List<Transform>();
			return copy;
		}
	}

	/// <summary>
	/// The host sets sizeDelta; rect is that size.
	/// </summary>
	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
		/// <summary>
		/// rect here always starts at (0, 0) and equals sizeDelta; in Unity it is offset by the
		/// pivot, and its size also depends on the anchors.
		/// </summary>
		public Rect rect => new Rect(0, 0, sizeDelta.x, sizeDelta.y);
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// Setting enabled here calls neither OnEnable nor OnDisable, unlike Unity.
		/// </summary>
		public bool enabled { get; set; } = true;
	}
}
