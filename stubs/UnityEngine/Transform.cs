// Stand-in for UnityEngine (Unity's engine API): Transform, a real hierarchy kept simply for a 2D game.
// World position = parent's world position + localPosition: the parents' rotation and scale are
// not applied to the child's position (enough for this game). World rotation = parent rotation * local
// rotation.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Only Self is defined here, while Unity also has Space.World with value 0; Rotate treats any
    /// value other than Self as world space.
    /// </summary>
    public enum Space { Self = 1 }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentTr;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 localPos = Vector3.zero;
        Quaternion localRot = Quaternion.identity;
        Vector3 localScl = Vector3.one;

        public Transform parent { get { return parentTr; } set { SetParent(value, true); } }
        public Transform root { get { Transform t = this; while (t.parentTr != null) t = t.parentTr; return t; } }
        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
        public int GetSiblingIndex() { return parentTr == null ? 0 : parentTr.children.IndexOf(this); }
        public void SetSiblingIndex(int index)
        {
            if (parentTr == null) return;
            parentTr.children.Remove(this);
            parentTr.children.Insert(Math.Max(0, Math.Min(index, parentTr.children.Count)), this);
        }
        public bool IsChildOf(Transform p) { for (Transform t = this; t != null; t = t.parentTr) if (t == p) return true; return false; }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, null) || p.destroyed) p = null;
            if (p == parentTr) return;
            if (p != null && p.IsChildOf(this)) return;
            Vector3 wp = position;
            Quaternion wr = rotation;
            bool before = go.activeInHierarchy;
            if (parentTr != null) parentTr.children.Remove(this);
            parentTr = p;
            if (p != null)
            {
                p.children.Add(this);
                // a scene object put under a prefab asset stays in the scene and vice versa: the simple rule
                // here is that the child follows its new parent
                if (go.isAsset != p.go.isAsset) World.SetAsset(go, p.go.isAsset);
            }
            // Only world position and rotation are kept here and localScale stays as it was,
            // whereas Unity also adjusts localScale so the world scale stays.
            if (worldPositionStays) { position = wp; rotation = wr; }
            bool after = go.activeInHierarchy;
            if (before != after) World.ActiveChanged(go, after);
        }

        /// <summary>Finds a child by name, or by path "a/b". A blank answers a missing name with a blank child.</summary>
        public Transform Find(string n)
        {
            if (n == null) return null;
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                if (part.Length == 0) continue;
                Transform found = null;
                foreach (Transform c in t.children)
                    if (c.go.name == part && !c.destroyed) { found = c; break; }
                if (found == null && t.go.isBlank) found = Blank.Create(part, t).transform;
                if (found == null) return null;
                t = found;
            }
            return t;
        }

        public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
        public Vector3 position
        {
            get { return parentTr == null ? localPos : parentTr.position + localPos; }
            set { localPos = parentTr == null ? value : value - parentTr.position; }
        }
        public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
        public Quaternion rotation
        {
            get { return parentTr == null ? localRot : parentTr.rotation * localRot; }
            set { localRot = parentTr == null ? value : Quaternion.Inverse(parentTr.rotation) * value; }
        }
        public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localScale { get { return localScl; } set { localScl = value; } }

        public void Rotate(Vector3 eulers) { Rotate(eulers, Space.Self); }
        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            Quaternion q = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self) localRotation = localRot * q;
            else rotation = q * rotation;
        }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z), Space.Self); }

        internal void CopyLocal(Transform from) { localPos = from.localPos; localRot = from.localRot; localScl = from.localScl; }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }
}
