// Stands in for UnityEngine.Transform: hierarchy, local and world position, rotation and scale.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform parentT;
        internal List<Transform> children = new List<Transform>();
        Quaternion rot = Quaternion.identity;
        Vector3? euler; // the angles last set, returned as set (as Unity does)

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;

        public Quaternion localRotation
        {
            get { return rot; }
            set { rot = value; euler = null; }
        }

        public Vector3 localEulerAngles
        {
            get { return euler ?? rot.eulerAngles; }
            set { rot = Quaternion.Euler(value); euler = value; }
        }

        // Setting it keeps the world position, rotation and scale.
        public Transform parent
        {
            get { return parentT; }
            // On a transform that has a parent, setting null throws here because value.children is
            // read; Unity instead detaches the transform to the scene root.
            set
            {
                if (ReferenceEquals(value, parentT)) return;
                Vector3 pos = position, scale = lossyScale;
                Quaternion r = rotation;
                if (parentT is null) Engine.Unregister(go);
                else parentT.children.Remove(this);
                parentT = value;
                value.children.Add(this);
                position = pos;
                rotation = r;
                localScale = Div(scale, value.lossyScale);
                Engine.Sync(go);
            }
        }

        public Transform root { get { return parentT is null ? this : parentT.root; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        // A path of child names separated by '/'; inactive children are found too.
        public Transform Find(string name)
        {
            var t = this;
            foreach (var part in name.Split('/'))
            {
                t = t.children.Find(c => c.go.name == part);
                if (t is null) return null;
            }
            return t;
        }

        public Transform FindChild(string name) { return Find(name); }

        public bool IsChildOf(Transform p)
        {
            for (var t = this; !(t is null); t = t.parentT) if (ReferenceEquals(t, p)) return true;
            return false;
        }

        public Vector3 lossyScale
        {
            get { return parentT is null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); }
        }

        public Vector3 position
        {
            get { return parentT is null ? localPosition : parentT.TransformPoint(localPosition); }
            set { localPosition = parentT is null ? value : parentT.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentT is null ? rot : parentT.rotation * rot; }
            set { localRotation = parentT is null ? value : Quaternion.Inverse(parentT.rotation) * value; }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 right { get { return rotation * Vector3.right; } }

        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

        public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            return Div(Quaternion.Inverse(rotation) * (p - position), lossyScale);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle) { localRotation = rot * Quaternion.Euler(xAngle, yAngle, zAngle); }

        public void LookAt(Transform target)
        {
            var d = target.position - position;
            if (d.sqrMagnitude > 0f) rotation = Quaternion.LookRotation(d);
        }

        static Vector3 Div(Vector3 v, Vector3 s)
        {
            return new Vector3(s.x == 0f ? 0f : v.x / s.x, s.y == 0f ? 0f : v.y / s.y, s.z == 0f ? 0f : v.z / s.z);
        }

        // The copy's own local values, for Instantiate.
        internal void CopyLocal(Transform src)
        {
            localPosition = src.localPosition;
            localScale = src.localScale;
            rot = src.rot;
            euler = src.euler;
        }
    }
}
