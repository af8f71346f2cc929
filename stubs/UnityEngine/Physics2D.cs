// Stand-in for UnityEngine (Unity's engine API): 2D physics. Colliders and bodies hold their values;
// there is no simulation, so queries answer as an empty world would (no hits). Collision and trigger
// messages (OnTriggerEnter2D ...) come only when the host or a test sends them.
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public Vector2 offset;
    }
    public class BoxCollider2D : Collider2D { public Vector2 size = Vector2.one; }
    public class CircleCollider2D : Collider2D { public float radius = 0.5f; }
    public class PolygonCollider2D : Collider2D
    {
    }

    public enum ForceMode2D { Force = 0, Impulse = 1 }

    /// <summary>A body keeps its values; forces only change velocity.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1f;
        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            float m = mass > 0 ? mass : 1f;
            velocity += mode == ForceMode2D.Impulse ? force / m : force / m * Time.fixedDeltaTime;
        }
        public void AddRelativeForce(Vector2 relativeForce) { AddRelativeForce(relativeForce, ForceMode2D.Force); }
        public void AddRelativeForce(Vector2 relativeForce, ForceMode2D mode) { AddForce(transform.rotation * (Vector3)relativeForce, mode); }
        public void Sleep() { }
        public void WakeUp() { }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    /// <summary>Queries of an empty world: nothing is ever hit.</summary>
    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask) { return new RaycastHit2D(); }
    }
}
