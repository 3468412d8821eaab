// Stand-in for Unity, which can't be had here: components, behaviours and the Transform.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// A part of a GameObject.
    /// </summary>
    public class Component : Object
    {
        /// <summary>
        /// The GameObject this component is on.
        /// </summary>
        public GameObject gameObject { get; internal set; }

        /// <summary>
        /// The Transform of this component's GameObject.
        /// </summary>
        public Transform transform { get { return gameObject.transform; } }

        /// <summary>
        /// The first component of type T on the same GameObject, or null.
        /// </summary>
        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>
        /// The first component of type T on this GameObject, then on its children, or null.
        /// </summary>
        public T GetComponentInChildren<T>() where T : Component
        {
            T found = GetComponent<T>();
            if (found != null)
                return found;
            foreach (Transform child in transform.children)
            {
                found = child.GetComponentInChildren<T>();
                if (found != null)
                    return found;
            }
            return null;
        }
    }

    /// <summary>
    /// A component that can be enabled and disabled.
    /// </summary>
    public class Behaviour : Component
    {
        /// <summary>
        /// Whether the component takes part in the frame loop.
        /// </summary>
        public bool enabled { get; set; } = true;
    }

    /// <summary>
    /// Base of scripts: Awake, Start, FixedUpdate, Update and LateUpdate are called by name.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>
        /// Runs the coroutine to its first yield now, then on in the frame loop.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Resume(this, routine);
        }
    }

    /// <summary>
    /// Position, rotation and parent of a GameObject.
    /// </summary>
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform _parent;

        /// <summary>
        /// Position relative to the parent.
        /// </summary>
        public Vector3 localPosition { get; set; }

        /// <summary>
        /// Rotation in the world.
        /// </summary>
        public Quaternion rotation { get; set; } = new Quaternion(0f, 0f, 0f, 1f);

        /// <summary>
        /// Position in the world; it follows the parent.
        /// </summary>
        public Vector3 position
        {
            get { return _parent == null ? localPosition : _parent.position + localPosition; }
            set { localPosition = _parent == null ? value : value + _parent.position * -1f; }
        }

        /// <summary>
        /// The parent Transform; the world position stays when it is set.
        /// </summary>
        public Transform parent
        {
            get { return _parent; }
            set
            {
                Vector3 world = position;
                if (_parent != null)
                    _parent.children.Remove(this);
                _parent = value;
                if (_parent != null)
                    _parent.children.Add(this);
                position = world;
            }
        }
    }
}
