// Stands in for UnityEngine.Transform, RectTransform and RectTransformUtility: parent/children and
// local/world positions (translation, rotation, scale); a RectTransform's anchors sit at its parent's centre.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform parentT;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public Transform parent { get => parentT; set => SetParent(value, true); }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == parentT) return;
            Vector3 wp = position, ws = lossyScale;
            Quaternion wr = rotation;
            parentT?.children.RemoveAll(x => ReferenceEquals(x, this));
            parentT = p;
            if (p != null) { p.children.Add(this); gameObject.SetScene(p.gameObject.scene); }
            if (worldPositionStays)
            {
                localPosition = p == null ? wp : p.InverseTransformPoint(wp);
                localRotation = p == null ? wr : Mul(Inverse(p.rotation), wr);
                localScale = p == null ? ws : Div(ws, p.lossyScale);
            }
            gameObject.Sync();
        }

        public Vector3 position
        {
            get => parentT == null ? localPosition : parentT.TransformPoint(localPosition);
            set => localPosition = parentT == null ? value : parentT.InverseTransformPoint(value);
        }
        /// <summary>
        /// Internal and read-only here, as is lossyScale below; in Unity, Transform.rotation is
        /// public and can be set, and lossyScale is public.
        /// </summary>
        internal Quaternion rotation => parentT == null ? localRotation : Mul(parentT.rotation, localRotation);
        internal Vector3 lossyScale => parentT == null ? localScale : Scale(parentT.lossyScale, localScale);
        public Vector3 right => Rotate(rotation, new Vector3(1, 0, 0));
        public Vector3 up => Rotate(rotation, new Vector3(0, 1, 0));

        public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = Mul(localRotation, Euler(xAngle, yAngle, zAngle));

        public Vector3 TransformPoint(Vector3 p)
        {
            var v = Rotate(localRotation, Scale(localScale, p)) + localPosition;
            return parentT == null ? v : parentT.TransformPoint(v);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            var v = (parentT == null ? p : parentT.InverseTransformPoint(p)) - localPosition;
            return Div(Rotate(Inverse(localRotation), v), localScale);
        }

        internal virtual void CopyFrom(Transform o)
        {
            localPosition = o.localPosition; localRotation = o.localRotation; localScale = o.localScale;
        }

        static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        static Vector3 Div(Vector3 a, Vector3 b) => new Vector3(a.x / b.x, a.y / b.y, a.z / b.z);
        static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);
        static Quaternion Mul(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
            a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        static Quaternion Axis(float deg, float x, float y, float z)
        {
            double h = deg * System.Math.PI / 360;
            float s = (float)System.Math.Sin(h);
            return new Quaternion(x * s, y * s, z * s, (float)System.Math.Cos(h));
        }
        // Unity's order: z, then x, then y.
        static Quaternion Euler(float x, float y, float z) => Mul(Axis(y, 0, 1, 0), Mul(Axis(x, 1, 0, 0), Axis(z, 0, 0, 1)));
        static Vector3 Rotate(Quaternion q, Vector3 v)
        {
            var u = new Vector3(q.x, q.y, q.z);
            var t = Cross(u, v) * 2f;
            return v + t * q.w + Cross(u, t);
        }
        static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
    }

    public sealed class RectTransform : Transform
    {
        public Vector2 anchoredPosition { get => localPosition; set => localPosition = new Vector3(value.x, value.y, localPosition.z); }
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
        public Rect rect => new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y);

        internal override void CopyFrom(Transform o)
        {
            base.CopyFrom(o);
            if (o is RectTransform r) { sizeDelta = r.sizeDelta; pivot = r.pivot; }
        }
    }

    public static class RectTransformUtility
    {
        // Orthographic: the screen point becomes a world point through the camera (none = screen space), then local to rect.
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            Vector3 world = cam == null ? (Vector3)screenPoint : cam.ScreenToWorldPoint(screenPoint);
            localPoint = rect.InverseTransformPoint(world);
            // Always true in this stub, whatever the point; Unity returns false when the screen
            // ray never meets the rectangle's plane.
            return true;
        }
    }
}
