// Stand-in for Unity's 2D physics: integrates gravity, force and torque, sends the trigger messages when
// an overlap begins and ends, and stops a body at the surface of a solid collider with OnCollisionEnter2D.
namespace UnityEngine;

public static class Physics2D
{
    public static Vector2 gravity = new Vector2(0, -9.81f);
    static readonly HashSet<(Collider2D, Collider2D)> s_contacts = new HashSet<(Collider2D, Collider2D)>();

    public static void Simulate(float step)
    {
        var live = Engine.LiveComponents();
        var colliders = live.OfType<Collider2D>().ToList();
        s_contacts.RemoveWhere(p => !colliders.Contains(p.Item1) || !colliders.Contains(p.Item2));
        foreach (var body in live.OfType<Rigidbody2D>())
        {
            if (!body.isKinematic)
            {
                body.velocity += (gravity * body.gravityScale + body.m_force / body.mass) * step;
                body.angularVelocity += body.m_torque / body.mass * Mathf.Rad2Deg * step;
                body.transform.position += (Vector3)(body.velocity * step);
                body.transform.Rotate(Vector3.forward * body.angularVelocity * step);
                var own = body.GetComponent<Collider2D>();
                foreach (var other in colliders.Where(c => own != null && c.gameObject != body.gameObject))
                    Contact(body, own, other);
            }
            body.m_force = Vector2.zero;
            body.m_torque = 0;
        }
    }

    static void Contact(Rigidbody2D body, Collider2D own, Collider2D other)
    {
        Vector2 a = own.center, b = other.center;
        float dx = own.halfSize.x + other.halfSize.x - Math.Abs(a.x - b.x);
        float dy = own.halfSize.y + other.halfSize.y - Math.Abs(a.y - b.y);
        bool touching = dx >= 0 && dy >= 0;
        bool trigger = own.isTrigger || other.isTrigger;
        if (touching && !trigger)
        {
            if (dx < dy)
            {
                body.transform.position += Vector3.right * (Math.Sign(a.x - b.x) * dx);
                body.velocity.x = 0;
            }
            else
            {
                body.transform.position += Vector3.up * (Math.Sign(a.y - b.y) * dy);
                body.velocity.y = 0;
            }
        }
        if (touching && s_contacts.Add((own, other)))
        {
            if (trigger)
            {
                Engine.SendAll(own.gameObject, "OnTriggerEnter2D", other);
                Engine.SendAll(other.gameObject, "OnTriggerEnter2D", own);
            }
            else
            {
                Engine.SendAll(own.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = other.gameObject });
                Engine.SendAll(other.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = own.gameObject });
            }
        }
        else if (!touching && s_contacts.Remove((own, other)) && trigger)
        {
            Engine.SendAll(own.gameObject, "OnTriggerExit2D", other);
            Engine.SendAll(other.gameObject, "OnTriggerExit2D", own);
        }
    }
}
