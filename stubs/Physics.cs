// Stand-in for the engine's physics (Rigidbody, Collider, Physics): bodies move by gravity, forces
// and drag; box colliders centred on their transform send trigger enter and exit messages.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        internal static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        internal static void Step()
        {
            float dt = Time.deltaTime;
            foreach (Rigidbody rb in Engine.Active<Rigidbody>())
            {
                if (!rb.isKinematic)
                {
                    if (rb.useGravity)
                        rb.velocity += gravity * dt;
                    rb.velocity += rb.force * dt;
                    rb.velocity *= Mathf.Clamp01(1 - rb.drag * dt);
                    rb.position += rb.velocity * dt;
                }
                rb.force = Vector3.zero;
            }
            List<Collider> colliders = Engine.Active<Collider>();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if (Overlap(colliders[i], colliders[j]))
                        now.Add((colliders[i], colliders[j]));
            foreach (var (a, b) in now)
                if (!contacts.Contains((a, b)))
                    Touch("OnTriggerEnter", a, b);
            foreach (var (a, b) in contacts)
                if (!now.Contains((a, b)))
                    Touch("OnTriggerExit", a, b);
            contacts = now;
        }

        static bool Overlap(Collider a, Collider b)
        {
            Vector3 d = a.transform.position - b.transform.position, s = (a.size + b.size) / 2;
            // Unlike Unity, which sends trigger messages only when at least one of the two
            // colliders has a Rigidbody, this stub pairs any two overlapping colliders on
            // different objects as long as one of them is a trigger.
            return a.gameObject != b.gameObject && (a.isTrigger || b.isTrigger)
                && System.Math.Abs(d.x) < s.x && System.Math.Abs(d.y) < s.y && System.Math.Abs(d.z) < s.z;
        }

        static void Touch(string message, Collider a, Collider b)
        {
            if (a.gameObject.activeInHierarchy)
                a.gameObject.SendMessage(message, b);
            if (b.gameObject.activeInHierarchy)
                b.gameObject.SendMessage(message, a);
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float drag;
        public float maxAngularVelocity = 7;
        public bool useGravity = true;
        public bool isKinematic;
        internal Vector3 force;

        public Vector3 position
        {
            get => transform.position;
            set => transform.position = value;
        }

        /// <summary>Mass 1: the force is the acceleration over the next physics step.</summary>
        public void AddForce(Vector3 f) => force += f;

        public void MovePosition(Vector3 p) => transform.position = p;
    }

    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 size = new Vector3(1, 1, 1);
    }
}
