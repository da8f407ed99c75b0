// Stands in for Unity's Transform and RectTransform. A simple model: the world position is the
// parent's position plus the local position; rotations compose as quaternions; scale stays local.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        [SerializeField] Vector3 m_LocalPosition;
        [SerializeField] Quaternion m_LocalRotation = Quaternion.identity;
        [SerializeField] Vector3 m_LocalScale = Vector3.one;
        internal Transform parent_;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }
        public Quaternion localRotation { get { return m_LocalRotation; } set { m_LocalRotation = value; } }
        public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }
        public Vector3 localEulerAngles { get { return m_LocalRotation.eulerAngles; } set { m_LocalRotation = Quaternion.Euler(value); } }

        public Vector3 position
        {
            // The parent's rotation and scale play no part here. Unity applies the parent's full
            // transform to the local position, so in a rotated or scaled parent the results
            // differ.
            get { return parent_ == null ? m_LocalPosition : parent_.position + m_LocalPosition; }
            set { m_LocalPosition = parent_ == null ? value : value - parent_.position; }
        }

        public Quaternion rotation
        {
            get { return parent_ == null ? m_LocalRotation : parent_.rotation * m_LocalRotation; }
            set { m_LocalRotation = parent_ == null ? value : Quaternion.Inverse(parent_.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

        public Transform parent { get { return parent_; } set { SetParent(value); } }
        public Transform root => parent_ == null ? this : parent_.root;
        public IEnumerator GetEnumerator() => new List<Transform>(children).GetEnumerator();

        public void SetParent(Transform p) => SetParent(p, true);

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, null) || p.destroyed) p = null;
            for (Transform t = p; t != null; t = t.parent_) if (t == this) return; // no cycles
            Vector3 pos = position;
            Quaternion rot = rotation;
            parent_?.children.Remove(this);
            parent_ = p;
            p?.children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
            }
            Engine.RefreshTree(gameObject);
        }

        /// <summary>The child of that name (a "a/b" path goes down), inactive ones too; else null.</summary>
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                t = t.children.Find(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }

        public Transform FindChild(string n) => Find(n);
    }

    public class RectTransform : Transform
    {
        [SerializeField] Vector2 m_SizeDelta = new Vector2(100, 100);
        public Vector2 sizeDelta { get { return m_SizeDelta; } set { m_SizeDelta = value; } }
    }
}
