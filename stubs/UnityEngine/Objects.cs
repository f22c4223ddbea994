// A plain stand-in for the Unity engine, not a rebuild of it: the scene's objects and components that the scripts call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// The copy keeps the prefab's name and gets none of its child objects; Unity adds
			// "(Clone)" to the name and copies the whole hierarchy.
			GameObject prefab = (GameObject)original, copy = new GameObject(prefab.name);
			copy.tag = prefab.tag;
			foreach (Component c in prefab.components)
				if (!(c is Transform)) copy.components.Add(c.CopyTo(copy));
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public static GameObject Find(string name)
		{
			return Engine.scene.FirstOrDefault(g => g.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// Any string serves as a tag here, and an unused tag gives null; Unity throws for a
			// tag that is not defined in the project.
			return Engine.scene.FirstOrDefault(g => g.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.scene.Where(g => g.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
		public string tag { get { return gameObject.tag; } }

		internal Component CopyTo(GameObject owner)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class Material
	{
		public Color color;
	}

	// Angles are in degrees; a child keeps its offset from its parent's position.
	public class Transform : Component
	{
		public Quaternion rotation = Quaternion.identity;
		private Vector3 localPosition;
		private Transform parentTransform;

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				parentTransform = value;
				position = p;
			}
		}

		/// <summary>
		/// Set-only in this stub; Unity's eulerAngles can also be read.
		/// </summary>
		public Vector3 eulerAngles
		{
			set
			{
				rotation = Quaternion.AngleAxis(value.y, new Vector3(0, 1, 0)) *
					Quaternion.AngleAxis(value.x, Vector3.right) * Quaternion.AngleAxis(value.z, Vector3.forward);
			}
		}

		public void Rotate(Vector3 axis, float angle)
		{
			rotation = rotation * Quaternion.AngleAxis(angle, axis);
		}

		public void Translate(float x, float y, float z)
		{
			position += rotation * new Vector3(x, y, z);
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
	}

	public static class Resources
	{
		// The prefabs are art that is not shipped: each is a blank placeholder with a Renderer,
		// named after the prefab and kept out of the scene.
		public static Object Load(string path)
		{
			GameObject g = new GameObject(path);
			Engine.scene.Remove(g);
			g.AddComponent<Renderer>();
			return g;
		}
	}
}
