// Stand-in for the Unity engine: bodies that move by velocity and drag, and boxes whose overlaps send the
// contact messages. There is no solver: nothing is pushed apart.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D { Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1, drag;
        public void AddForce(Vector2 force, ForceMode2D mode) => velocity += force * (1 / mass);
    }

    public class Collider2D : Behaviour
    {
        public Vector2 offset;
        public bool isTrigger;
        internal virtual Vector2 Size => new Vector2(0, 0);

        /// <summary>Fills results with the active colliders that overlap this one and returns how many.</summary>
        public int OverlapCollider(ContactFilter2D filter, List<Collider2D> results)
        {
            results.Clear();
            results.AddRange(Object.FindObjectsOfType<Collider2D>().Where(c => c != this && Physics2D.IsTouching(this, c)));
            return results.Count;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 Size => size;
    }

    public struct ContactFilter2D
    {
        public ContactFilter2D NoFilter() => this;
    }

    public class Collision2D
    {
        public Collider2D collider;
        public GameObject gameObject => collider.gameObject;
    }

    public static class Physics2D
    {
        internal static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        public static bool IsTouching(Collider2D a, Collider2D b)
        {
            if (!a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy) return false;
            Vector2 d = (Vector2)a.transform.position + a.offset - ((Vector2)b.transform.position + b.offset);
            return System.Math.Abs(d.x) * 2 < a.Size.x + b.Size.x && System.Math.Abs(d.y) * 2 < a.Size.y + b.Size.y;
        }

        internal static void Step(float seconds)
        {
            foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
            {
                body.transform.position += (Vector3)(body.velocity * seconds);
                body.velocity = body.velocity * (1 / (1 + body.drag * seconds));
            }
            Collider2D[] all = Object.FindObjectsOfType<Collider2D>();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++)
                    if (IsTouching(all[i], all[j])) now.Add((all[i], all[j]));
            foreach ((Collider2D a, Collider2D b) in now)
            {
                string kind = a.isTrigger || b.isTrigger ? "Trigger" : "Collision";
                if (!contacts.Contains((a, b))) Both(a, b, $"On{kind}Enter2D");
                Both(a, b, $"On{kind}Stay2D");
            }
            foreach ((Collider2D a, Collider2D b) in contacts)
                if (!now.Contains((a, b)) && a && b && (a.isTrigger || b.isTrigger)) Both(a, b, "OnTriggerExit2D");
            contacts = now;
        }

        static void Both(Collider2D a, Collider2D b, string message)
        {
            bool trigger = message.StartsWith("OnTrigger");
            Engine.Send(a.gameObject, message, trigger ? b : new Collision2D { collider = b });
            Engine.Send(b.gameObject, message, trigger ? a : new Collision2D { collider = a });
        }
    }
}
