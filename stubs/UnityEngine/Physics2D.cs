// Stand-in for UnityEngine (Unity's engine API): 2D physics. Colliders and bodies hold their values;
// there is no simulation, so queries answer as an empty world would (no hits). Collision and trigger
// messages (OnTriggerEnter2D ...) come only when the host or a test sends them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class PhysicsMaterial2D : Object { public float friction = 0.4f, bounciness; }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
        public bool usedByEffector;
        public PhysicsMaterial2D sharedMaterial;
        public float density = 1f;
        public Rigidbody2D attachedRigidbody { get { return GetComponentInParent<Rigidbody2D>(); } }
        public Bounds bounds { get { return new Bounds(transform.position + (Vector3)offset, Vector3.zero); } }
        public bool IsTouching(Collider2D collider) { return false; }
        public bool IsTouchingLayers() { return false; }
        public bool IsTouchingLayers(int layerMask) { return false; }
        public bool OverlapPoint(Vector2 point) { return false; }
        public Vector2 ClosestPoint(Vector2 position) { return transform.position; }
    }
    public class BoxCollider2D : Collider2D { public Vector2 size = Vector2.one; public float edgeRadius; }
    public class CircleCollider2D : Collider2D { public float radius = 0.5f; }
    public class CapsuleCollider2D : Collider2D { public Vector2 size = Vector2.one; }
    public class EdgeCollider2D : Collider2D { public Vector2[] points = new Vector2[0]; }
    public class PolygonCollider2D : Collider2D
    {
        readonly List<Vector2[]> paths = new List<Vector2[]> { new Vector2[0] };
        public Vector2[] points { get { return paths[0]; } set { paths[0] = value; } }
        public int pathCount { get { return paths.Count; } set { while (paths.Count < value) paths.Add(new Vector2[0]); if (value >= 1 && paths.Count > value) paths.RemoveRange(value, paths.Count - value); } }
        public Vector2[] GetPath(int index) { return paths[index]; }
        public void SetPath(int index, Vector2[] points) { pathCount = Math.Max(pathCount, index + 1); paths[index] = points; }
        public int GetTotalPointCount() { int n = 0; foreach (Vector2[] p in paths) n += p.Length; return n; }
    }

    public enum RigidbodyType2D { Dynamic = 0, Kinematic = 1, Static = 2 }
    public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezePosition = 3, FreezeRotation = 4, FreezeAll = 7 }
    public enum ForceMode2D { Force = 0, Impulse = 1 }
    public enum RigidbodySleepMode2D { NeverSleep = 0, StartAwake = 1, StartAsleep = 2 }
    public enum CollisionDetectionMode2D { Discrete = 0, Continuous = 1 }

    /// <summary>A body keeps its values; MovePosition/MoveRotation move the transform at once; forces only change velocity.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public float mass = 1f, drag, angularDrag = 0.05f, gravityScale = 1f;
        public bool isKinematic, freezeRotation, simulated = true, useFullKinematicContacts;
        public RigidbodyType2D bodyType;
        public RigidbodyConstraints2D constraints;
        public RigidbodySleepMode2D sleepMode = RigidbodySleepMode2D.StartAwake;
        public CollisionDetectionMode2D collisionDetectionMode;
        bool sleeping;
        public Vector2 position { get { return transform.position; } set { transform.position = new Vector3(value.x, value.y, transform.position.z); } }
        public float rotation { get { return transform.eulerAngles.z; } set { transform.eulerAngles = new Vector3(0, 0, value); } }
        public void MovePosition(Vector2 p) { position = p; }
        public void MoveRotation(float angle) { rotation = angle; }
        public void AddForce(Vector2 force) { AddForce(force, ForceMode2D.Force); }
        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            float m = mass > 0 ? mass : 1f;
            velocity += mode == ForceMode2D.Impulse ? force / m : force / m * Time.fixedDeltaTime;
        }
        public void AddRelativeForce(Vector2 relativeForce) { AddRelativeForce(relativeForce, ForceMode2D.Force); }
        public void AddRelativeForce(Vector2 relativeForce, ForceMode2D mode) { AddForce(transform.rotation * (Vector3)relativeForce, mode); }
        public void AddTorque(float torque) { angularVelocity += torque; }
        public void Sleep() { sleeping = true; }
        public void WakeUp() { sleeping = false; }
        public bool IsSleeping() { return sleeping; }
        public bool IsAwake() { return !sleeping; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point, normal, centroid;
        public float distance, fraction;
        public Transform transform { get { return collider != null ? collider.transform : null; } }
        public Rigidbody2D rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public class Collision2D
    {
        public Collider2D collider, otherCollider;
        public Rigidbody2D rigidbody, otherRigidbody;
        public Vector2 relativeVelocity;
        public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    public struct ContactFilter2D
    {
        public bool useTriggers, useLayerMask;
        public LayerMask layerMask;
    }

    /// <summary>Queries of an empty world: nothing is ever hit.</summary>
    public static class Physics2D
    {
        public const int DefaultRaycastLayers = -5;
        public const int AllLayers = -1;
        public static Vector2 gravity = new Vector2(0, -9.81f);
        public static bool queriesHitTriggers = true;
        public static bool queriesStartInColliders = true;
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) { return new RaycastHit2D(); }
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance) { return new RaycastHit2D(); }
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask) { return new RaycastHit2D(); }
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask, float minDepth, float maxDepth) { return new RaycastHit2D(); }
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) { return new RaycastHit2D[0]; }
        public static RaycastHit2D Linecast(Vector2 start, Vector2 end) { return new RaycastHit2D(); }
        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask) { return new RaycastHit2D(); }
        public static RaycastHit2D CircleCast(Vector2 origin, float radius, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) { return new RaycastHit2D(); }
        public static RaycastHit2D BoxCast(Vector2 origin, Vector2 size, float angle, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) { return new RaycastHit2D(); }
        public static Collider2D OverlapPoint(Vector2 point, int layerMask = DefaultRaycastLayers) { return null; }
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask = DefaultRaycastLayers) { return null; }
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask = DefaultRaycastLayers) { return new Collider2D[0]; }
        public static int OverlapCircleNonAlloc(Vector2 point, float radius, Collider2D[] results, int layerMask = DefaultRaycastLayers) { return 0; }
        public static Collider2D OverlapBox(Vector2 point, Vector2 size, float angle, int layerMask = DefaultRaycastLayers) { return null; }
        public static Collider2D[] OverlapBoxAll(Vector2 point, Vector2 size, float angle, int layerMask = DefaultRaycastLayers) { return new Collider2D[0]; }
        public static Collider2D OverlapArea(Vector2 a, Vector2 b, int layerMask = DefaultRaycastLayers) { return null; }
        public static Collider2D[] OverlapAreaAll(Vector2 a, Vector2 b, int layerMask = DefaultRaycastLayers) { return new Collider2D[0]; }
        public static void IgnoreCollision(Collider2D a, Collider2D b, bool ignore = true) { }
        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true) { }
    }

    // 3D physics: only the shapes other stand-ins may hold (e.g. a UI widget's collider).
    public class Collider : Component
    {
        public bool enabled = true, isTrigger;
        public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }
    public class BoxCollider : Collider { public Vector3 center, size = Vector3.one; }
    public class SphereCollider : Collider { public Vector3 center; public float radius = 0.5f; }
    public class Rigidbody : Component { public Vector3 velocity; public bool isKinematic, useGravity = true; public float mass = 1f; }
    public struct RaycastHit
    {
        public Collider collider; public Vector3 point, normal; public float distance;
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }
    public static class Physics
    {
        public const int DefaultRaycastLayers = -5;
        public static bool Raycast(Ray ray, out RaycastHit hit) { hit = new RaycastHit(); return false; }
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) { hit = new RaycastHit(); return false; }
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask) { hit = new RaycastHit(); return false; }
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) { return new RaycastHit[0]; }
    }
}
