// Stand-in for the Unity engine's scene: objects, components and their lookups; no rendering.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		protected static List<GameObject> scene = new List<GameObject>();

		public static T FindObjectOfType<T>() where T : Object
		{
			return FindObjectsOfType<T>().FirstOrDefault();
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			// Includes inactive objects; Unity's version skips them by default.
			return scene.SelectMany(g => g.components).OfType<T>().ToArray();
		}

		/// <summary>
		/// Takes effect at once and accepts only a GameObject; Unity defers destruction to the end
		/// of the frame and accepts components too.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject go = (GameObject)obj;
			Transform[] gone = go.transform.GetComponentsInChildren<Transform>();
			go.transform.SetParent(null, false);
			scene.RemoveAll(g => gone.Contains(g.transform));
		}

		public static T Instantiate<T>(T original) where T : Component
		{
			GameObject copy = (GameObject)original.gameObject.MemberwiseClone();
			scene.Add(copy);
			copy.components = original.gameObject.components.Select(c => (Component)c.MemberwiseClone()).ToList();
			copy.components.ForEach(c => c.gameObject = copy);
			copy.transform.children = new List<Transform>();
			foreach(Transform child in original.transform.children)
			{
				Instantiate(child).SetParent(copy.transform, false);
			}
			return copy.GetComponent<T>();
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			scene.Add(this);
			// Unity gives a new GameObject a plain Transform, not a RectTransform.
			AddComponent<RectTransform>();
		}

		public Transform transform
		{
			get { return (Transform)components[0]; }
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject Find(string name)
		{
			return scene.FirstOrDefault(g => g.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponentsInChildren<T>()
		{
			// Includes inactive children; Unity skips them by default.
			return gameObject.components.OfType<T>().Concat(transform.children.SelectMany(c => c.GetComponentsInChildren<T>())).ToArray();
		}
	}

	public class MonoBehaviour : Component
	{
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
		public Vector2 sizeDelta;
		public Rect rect;
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		public Transform parent { get; private set; }
		public Vector3 position;
		public Vector3 localPosition;
		public Vector3 localScale;

		public void SetParent(Transform parent, bool worldPositionStays)
		{
			if(this.parent != null)
			{
				this.parent.children.Remove(this);
			}
			this.parent = parent;
			if(parent != null)
			{
				parent.children.Add(this);
			}
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			return new Vector3(point.x - position.x, point.y - position.y, point.z - position.z);
		}
	}
}
