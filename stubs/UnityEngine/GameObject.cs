// Stand-in for Unity, which can't be had here: an object in the scene with its components.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// An object in the scene: a Transform and the components added to it.
    /// </summary>
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool _active = true;

        /// <summary>
        /// Creates the object in the scene.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        /// <summary>
        /// The object's Transform.
        /// </summary>
        public Transform transform { get; private set; }

        /// <summary>
        /// The object's own active setting.
        /// </summary>
        public bool activeSelf { get { return _active; } }

        internal bool activeInHierarchy
        {
            get { return _active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Activates or deactivates the object.
        /// </summary>
        public void SetActive(bool value)
        {
            _active = value;
        }

        /// <summary>
        /// Adds a component; a MonoBehaviour's Awake runs at once when the object is active.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour && activeInHierarchy)
                Engine.Send(component, "Awake");
            return component;
        }

        /// <summary>
        /// The first component of type T, or null.
        /// </summary>
        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
                if (component is T match)
                    return match;
            return null;
        }

        /// <summary>
        /// Calls the named method on every MonoBehaviour of the object.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component component in components.ToArray())
                if (component is MonoBehaviour)
                    Engine.Send(component, methodName, value);
        }

        internal override void MarkDestroyed()
        {
            base.MarkDestroyed();
            Engine.objects.Remove(this);
            foreach (Component component in components)
                component.MarkDestroyed();
            foreach (Transform child in transform.children)
                child.gameObject.MarkDestroyed();
        }
    }
}
