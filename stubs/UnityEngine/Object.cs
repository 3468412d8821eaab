// Stand-in for Unity, which can't be had here: the base of everything in a scene.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Base of scene objects. A destroyed object compares equal to null, as in Unity.
    /// </summary>
    public class Object
    {
        internal bool destroyed;

        /// <summary>
        /// The object's name.
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// Destroys a GameObject, with its components and children, or one component.
        /// </summary>
        public static void Destroy(Object obj)
        {
            obj.MarkDestroyed();
            Component component = obj as Component;
            if ((object)component != null)
                component.gameObject.components.Remove(component);
        }

        internal virtual void MarkDestroyed()
        {
            destroyed = true;
        }

        /// <summary>
        /// The first component of type T on an active GameObject, or null.
        /// </summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            T[] found = FindObjectsOfType<T>();
            return found.Length > 0 ? found[0] : null;
        }

        /// <summary>
        /// All components of type T, or of a subclass, on active GameObjects.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (GameObject go in Engine.objects)
                if (go.activeInHierarchy)
                    foreach (Component component in go.components)
                        if (component is T match)
                            found.Add(match);
            return found.ToArray();
        }

        /// <summary>
        /// Compares as Unity does: a destroyed object equals null.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            if (aNull || bNull)
                return aNull == bNull;
            return ReferenceEquals(a, b);
        }

        /// <summary>
        /// Compares as Unity does: a destroyed object equals null.
        /// </summary>
        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        /// <summary>
        /// True while the object exists and is not destroyed.
        /// </summary>
        public static implicit operator bool(Object obj)
        {
            return obj != null;
        }

        /// <summary>
        /// Reference equality.
        /// </summary>
        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        /// <summary>
        /// Reference hash.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
