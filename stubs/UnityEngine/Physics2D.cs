// A plain stand-in for Unity's 2D physics: box colliders on their object's position, bodies moved by their velocity,
// no gravity and no collision response; the host's step sends the contact messages.
using System;
using System.Linq;

namespace UnityEngine;

/// <summary>
/// OverlapBox ignores its angle, and collider boxes have no offset and ignore the transform's
/// rotation and scale, whereas Unity applies all of these.
/// </summary>
public enum ForceMode2D { Force, Impulse }

public class Rigidbody2D : Component
{
    public Vector2 velocity;
    public float mass = 1;

    public Vector2 position { get => transform.position; set => transform.position = value; }

    public void MovePosition(Vector2 position) => this.position = position;

    public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force) =>
        velocity += force * ((mode == ForceMode2D.Impulse ? 1 : Time.fixedDeltaTime) / mass);

    public void AddRelativeForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force) =>
        AddForce(new Quaternion { eulerAngles = new Vector3(0, 0, transform.eulerAngles.z) } * force, mode);
}

public class Collider2D : Behaviour
{
    public Vector2 size = new Vector2(1, 1);
    public bool isTrigger;

    public Rigidbody2D attachedRigidbody
    {
        get
        {
            Transform t = transform;
            while (t != null && t.GetComponent<Rigidbody2D>() == null)
            {
                t = t.parent;
            }
            return t?.GetComponent<Rigidbody2D>();
        }
    }

    internal bool Overlaps(Vector2 center, Vector2 size)
    {
        Vector2 at = transform.position;
        return Math.Abs(center.x - at.x) * 2 < size.x + this.size.x && Math.Abs(center.y - at.y) * 2 < size.y + this.size.y;
    }

    internal bool Overlaps(Vector2 center, float radius)
    {
        Vector2 at = transform.position;
        Vector2 closest = new Vector2(Mathf.Clamp(center.x, at.x - size.x / 2, at.x + size.x / 2), Mathf.Clamp(center.y, at.y - size.y / 2, at.y + size.y / 2));
        return Vector2.Distance(closest, center) <= radius;
    }
}

public class Collision2D
{
    public Collider2D collider;
}

public static class Physics2D
{
    public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) =>
        Host.Components<Collider2D>().FirstOrDefault(c => (layerMask & 1 << c.gameObject.layer) != 0 && c.Overlaps(point, radius));

    public static Collider2D OverlapBox(Vector2 point, Vector2 size, float angle, int layerMask) =>
        Host.Components<Collider2D>().FirstOrDefault(c => (layerMask & 1 << c.gameObject.layer) != 0 && c.Overlaps(point, size));
}
