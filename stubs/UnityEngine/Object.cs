// Stand-in for Unity's engine objects: Object, GameObject, Component and Behaviour, with Unity's
// activation rules (activeSelf, activeInHierarchy through the parent, Find and FindObjectOfType
// see active objects only).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		private string objectName;

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return SceneManager.AllComponents().OfType<T>().FirstOrDefault(c => (c as Component).gameObject.activeInHierarchy);
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
	}

	public sealed class GameObject : Object
	{
		private readonly List<Component> components = new List<Component>();
		private readonly List<GameObject> childObjects = new List<GameObject>();
		private bool activeSelfValue = true;

		public GameObject(string name) : this(name, null)
		{
		}

		/// <summary>
		/// Unity's two-argument constructor takes component types; here the second argument is the
		/// parent, and the object joins either the scene's roots or its parent's children.
		/// </summary>
		public GameObject(string name, GameObject parent)
		{
			this.name = name;
			this.parent = parent;
			if (parent == null)
				SceneManager.AddRoot(this);
			else
				parent.childObjects.Add(this);
		}

		// Stand-in extras: the hierarchy that Unity keeps in Transform.
		public GameObject parent { get; private set; }
		public IReadOnlyList<GameObject> children { get { return childObjects; } }
		public IReadOnlyList<Component> Components { get { return components; } }

		public bool activeSelf { get { return activeSelfValue; } }
		public bool active { get { return activeSelfValue; } }
		public bool activeInHierarchy { get { return activeSelfValue && (parent == null || parent.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (value == activeSelfValue)
				return;
			bool wasActive = activeInHierarchy;
			activeSelfValue = value;
			if (wasActive != activeInHierarchy)
				SceneManager.ActivationChanged(this, activeInHierarchy);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		/// <summary>
		/// No Awake is called here, where Unity calls Awake at once; OnEnable follows only when the
		/// scene has been loaded and the object is active.
		/// </summary>
		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			SceneManager.ComponentAdded(component);
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(c => type.IsInstanceOfType(c));
		}

		public static GameObject Find(string name)
		{
			return SceneManager.AllObjects().FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}
	}
}
