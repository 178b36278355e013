// Stand-in for Unity's engine: Transform in the plane, turning about z only.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Transform : Component, IEnumerable
    {
        internal Vector3 localPosition;
        internal float localAngle;
        private Transform parentTransform;
        private readonly List<Transform> children = new List<Transform>();

        // World angle about z, in degrees.
        internal float angle
        {
            get { return parentTransform == null ? localAngle : parentTransform.angle + localAngle; }
        }

        public Vector3 position
        {
            get
            {
                if (parentTransform == null)
                {
                    return localPosition;
                }
                Vector3 origin = parentTransform.position;
                Vector3 turned = Turn(localPosition, parentTransform.angle);
                return new Vector3(origin.x + turned.x, origin.y + turned.y, origin.z + turned.z);
            }
            set
            {
                if (parentTransform == null)
                {
                    localPosition = value;
                    return;
                }
                Vector3 origin = parentTransform.position;
                Vector3 offset = new Vector3(value.x - origin.x, value.y - origin.y, value.z - origin.z);
                localPosition = Turn(offset, -parentTransform.angle);
            }
        }

        // Setting the parent keeps the world position and angle.
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                float worldAngle = angle;
                Attach(value);
                localAngle = worldAngle - (value == null ? 0 : value.angle);
                position = world;
            }
        }

        public void Rotate(Vector3 eulers)
        {
            // Only the z angle is added; x and y of eulers are ignored, unlike Unity, which turns
            // about all three axes.
            localAngle += eulers.z;
        }

        // The children, as foreach over a Transform gives them.
        public IEnumerator GetEnumerator()
        {
            return children.ToArray().GetEnumerator();
        }

        // Moves under another parent, keeping the local position and angle.
        internal void Attach(Transform newParent)
        {
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
        }

        internal static Vector3 Turn(Vector3 v, float degrees)
        {
            double radians = degrees * Math.PI / 180;
            float cos = (float)Math.Cos(radians);
            float sin = (float)Math.Sin(radians);
            return new Vector3(v.x * cos - v.y * sin, v.x * sin + v.y * cos, v.z);
        }
    }
}
