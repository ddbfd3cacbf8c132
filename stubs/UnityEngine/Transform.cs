// Stand-in for Unity's Transform and RectTransform: parent chain, positions as offsets (no rotation/scale in the chain), rotation, scale.
using System.Collections.Generic;
using System;

namespace UnityEngine
{
    public class Transform : Component
    {
        [NonSerialized] internal Transform parentTransform;
        [NonSerialized] internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        /// <summary>
        /// Rotation here is a plain stored field with no localRotation behind it. In Unity,
        /// rotation is the world rotation, composed from the whole parent chain.
        /// </summary>
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value, true); }
        }

        public Transform root
        {
            get { return parentTransform == null ? this : parentTransform.root; }
        }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            var world = position;
            Detach();
            if (p != null)
            {
                Attach(p);
            }
            if (worldPositionStays)
            {
                position = world;
            }
            if (p != null && !gameObject.isAsset && gameObject.activeInHierarchy)
            {
                Engine.AwakeTree(gameObject);
            }
        }

        // Direct child by name, or a "a/b" path below this transform (inactive children included, as in Unity).
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (var part in path.Split('/'))
            {
                Transform next = null;
                foreach (var child in t.children)
                {
                    if (child.gameObject.name == part)
                    {
                        next = child;
                        break;
                    }
                }
                if (next == null)
                {
                    return null;
                }
                t = next;
            }
            return t;
        }

        internal void Detach()
        {
            if (parentTransform != null)
            {
                parentTransform.children.Remove(this);
                parentTransform = null;
            }
        }

        internal void Attach(Transform p)
        {
            parentTransform = p;
            p.children.Add(this);
        }
    }

    // anchoredPosition is the local offset from the parent (anchors are not modelled).
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;

        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        public Vector3 anchoredPosition3D
        {
            get { return localPosition; }
            set { localPosition = value; }
        }
    }
}
