// Stand-in for the Unity engine: Transform and RectTransform (position, rotation and scale in a parent chain).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        private Vector3 localPosition;
        private Quaternion localRotation = Quaternion.identity;
        private Vector3 scale = new Vector3(1f, 1f, 1f);
        [NonSerialized] private Transform parentTransform;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get { return parentTransform is null ? localPosition : parentTransform.TransformPoint(localPosition); }
            set { localPosition = parentTransform is null ? value : parentTransform.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentTransform is null ? localRotation : Quaternion.Multiply(parentTransform.rotation, localRotation); }
            set { localRotation = parentTransform is null ? value : Quaternion.Multiply(parentTransform.rotation.Inverse(), value); }
        }

        public Vector3 localScale
        {
            get { return scale; }
            set { scale = value; }
        }

        // Setting the parent keeps the world position and rotation, as Unity does.
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                // Only world position and rotation are restored after the change; localScale is
                // left as it was, whereas Unity's parent setter also adjusts the local scale to
                // keep the world scale.
                Vector3 p = position;
                Quaternion r = rotation;
                if (!(parentTransform is null))
                {
                    parentTransform.children.Remove(this);
                }
                parentTransform = value;
                if (!(value is null))
                {
                    value.children.Add(this);
                }
                position = p;
                rotation = r;
            }
        }

        internal Vector3 TransformPoint(Vector3 v)
        {
            Vector3 p = Vector3.Add(localPosition, localRotation.Rotate(new Vector3(v.x * scale.x, v.y * scale.y, v.z * scale.z)));
            return parentTransform is null ? p : parentTransform.TransformPoint(p);
        }

        internal Vector3 InverseTransformPoint(Vector3 world)
        {
            Vector3 u = parentTransform is null ? world : parentTransform.InverseTransformPoint(world);
            Vector3 v = localRotation.Inverse().Rotate(Vector3.Add(u, Vector3.Scale(localPosition, -1f)));
            return new Vector3(v.x / scale.x, v.y / scale.y, v.z / scale.z);
        }

        // AddComponent<RectTransform>() replaces the object's Transform.
        internal void CopyFrom(Transform old)
        {
            localPosition = old.localPosition;
            localRotation = old.localRotation;
            scale = old.scale;
            parentTransform = old.parentTransform;
            if (!(parentTransform is null))
            {
                parentTransform.children[parentTransform.children.IndexOf(old)] = this;
            }
            foreach (Transform child in old.children)
            {
                child.parentTransform = this;
                children.Add(child);
            }
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
    }
}
