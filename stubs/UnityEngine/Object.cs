// Stand-in for Unity's engine: Object, Component and MonoBehaviour, with only what src/ calls.
namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Clones the object with its tag, components and children, placed at position, unturned
        // (the identity rotation) and live in the scene.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = original.Clone(original.name + "(Clone)");
            clone.transform.position = position;
            clone.transform.localAngle = 0;
            return clone;
        }

        // The object and its children leave the scene at the end of the frame.
        public static void Destroy(GameObject obj)
        {
            Engine.destroyed.Add(obj);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        internal virtual Component Copy()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        internal override Component Copy()
        {
            MonoBehaviour copy = (MonoBehaviour)base.Copy();
            copy.started = false;
            return copy;
        }

        // Calls the method (private too) after time seconds, then every repeatRate seconds.
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokes.Add(new Engine.Invoke { behaviour = this, method = methodName, next = Engine.time + time, rate = repeatRate });
        }

        // Drops every schedule of that name on this behaviour.
        public void CancelInvoke(string methodName)
        {
            Engine.invokes.RemoveAll(i => i.behaviour == this && i.method == methodName);
        }
    }
}
