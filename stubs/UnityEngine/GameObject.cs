// Stand-in for Unity's engine: GameObject, with only what src/ calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        /// <summary>
        /// Any string can be set as a tag here, unlike Unity, which rejects a tag not defined in
        /// the project.
        /// </summary>
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        private bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            // The transform is kept out of components, so GetComponent<Transform>() gives null
            // here, unlike Unity, where it returns the transform.
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public bool active
        {
            get { return activeSelf; }
        }

        // Active itself and under active parents, as Find, Update and physics see it.
        internal bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        // An active object of that name, else null.
        public static GameObject Find(string name)
        {
            return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
        }

        // Calls the method, public or private, on each MonoBehaviour of the object.
        public void SendMessage(string methodName)
        {
            bool received = false;
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
            {
                received |= Engine.Call(b, methodName);
            }
            if (!received)
            {
                Console.Error.WriteLine("SendMessage " + methodName + " has no receiver!");
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)components.Find(c => c is T);
        }

        internal GameObject Clone(string cloneName)
        {
            GameObject clone = new GameObject(cloneName) { tag = tag, activeSelf = activeSelf };
            clone.transform.localPosition = transform.localPosition;
            clone.transform.localAngle = transform.localAngle;
            foreach (Component c in components)
            {
                Component copy = c.Copy();
                copy.gameObject = clone;
                clone.components.Add(copy);
            }
            foreach (Transform child in transform)
            {
                child.gameObject.Clone(child.gameObject.name).transform.Attach(clone.transform);
            }
            return clone;
        }
    }
}
