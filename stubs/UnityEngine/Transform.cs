// Stand-in for the Unity engine's Transform and its vector and rotation types: a parent and
// children, local position, rotation and scale, and world values that follow the parents.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0f, 0f);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public Vector3(float x, float y) : this(x, y, 0f) { }
        public static Vector3 one => new Vector3(1f, 1f, 1f);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

        static Quaternion Axis(float degrees, int axis)
        {
            float h = degrees * (float)Math.PI / 360f, s = (float)Math.Sin(h);
            return new Quaternion(axis == 0 ? s : 0f, axis == 1 ? s : 0f, axis == 2 ? s : 0f, (float)Math.Cos(h));
        }

        // Z first, then X, then Y, as the engine composes Euler angles.
        public static Quaternion Euler(float x, float y, float z) => Axis(y, 1) * Axis(x, 0) * Axis(z, 2);

        public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var r = q * new Quaternion(v.x, v.y, v.z, 0f) * Inverse(q);
            return new Vector3(r.x, r.y, r.z);
        }
    }

    public class Transform : Component
    {
        [SerializeField] private Vector3 m_LocalPosition;
        [SerializeField] private Quaternion m_LocalRotation = Quaternion.identity;
        [SerializeField] private Vector3 m_LocalScale = Vector3.one;
        [NonSerialized] internal Transform parentTransform;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();

        /// <summary>
        /// Setting parent keeps the local values. Unity's parent setter keeps the world position,
        /// rotation and scale instead.
        /// </summary>
        public Transform parent { get => parentTransform; set => SetParent(value); }
        public Vector3 localPosition { get => m_LocalPosition; set => m_LocalPosition = value; }
        public Quaternion localRotation { get => m_LocalRotation; set => m_LocalRotation = value; }
        public Vector3 localScale { get => m_LocalScale; set => m_LocalScale = value; }

        // Keeps the local values, as the engine's SetParent(parent, false) does.
        internal void SetParent(Transform value)
        {
            parentTransform?.children.Remove(this);
            parentTransform = value;
            value?.children.Add(this);
        }

        public Vector3 lossyScale => parent == null ? m_LocalScale : Vector3.Scale(parent.lossyScale, m_LocalScale);

        public Quaternion rotation
        {
            get => parent == null ? m_LocalRotation : parent.rotation * m_LocalRotation;
            set => m_LocalRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        // A parent's negative scale mirrors its children's positions.
        public Vector3 position
        {
            get => parent == null ? m_LocalPosition : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, m_LocalPosition);
            set
            {
                if (parent == null) { m_LocalPosition = value; return; }
                var s = parent.lossyScale;
                var v = Quaternion.Inverse(parent.rotation) * (value - parent.position);
                m_LocalPosition = new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
            }
        }

        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(float x, float y, float z) => position += rotation * new Vector3(x, y, z);

        /// <summary>Turns by Euler angles in degrees, around the object's own axes.</summary>
        public void Rotate(float xAngle, float yAngle, float zAngle) => m_LocalRotation *= Quaternion.Euler(xAngle, yAngle, zAngle);

        public void DetachChildren()
        {
            // Position and rotation carry over but localScale does not, so a child under a scaled
            // parent changes its world size. Unity keeps the world scale as well.
            foreach (var c in children.ToArray())
            {
                var p = c.position;
                var r = c.rotation;
                c.SetParent(null);
                c.position = p;
                c.rotation = r;
            }
        }
    }
}
