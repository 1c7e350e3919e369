// Stand-in for the Unity engine's 2D physics: a Rigidbody2D moves by its velocity each step, and
// circle colliders that overlap give OnTriggerEnter2D / OnTriggerExit2D to both objects' scripts
// when one of the two has a Rigidbody2D. No gravity, no solid contacts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public sealed class Rigidbody2D : Component {
        public Vector2 velocity;
        public float mass = 1;
        public bool isKinematic;
    }

    public class Collider2D : Behaviour {
    }

    public sealed class CircleCollider2D : Collider2D {
        public float radius = 0.5f;
    }

    /// <summary>
    /// The collider that NGUI's touches hit; only its enabled state is used.
    /// </summary>
    public sealed class BoxCollider : Behaviour {
    }

    static class Physics2D {
        static HashSet<(CircleCollider2D, CircleCollider2D)> touching = new HashSet<(CircleCollider2D, CircleCollider2D)>();

        internal static void Step(float dt) {
            List<CircleCollider2D> colliders = new List<CircleCollider2D>();
            List<bool> moving = new List<bool>();
            foreach (GameObject go in Engine.objects) {
                if (!go.activeInHierarchy) {
                    continue;
                }
                Rigidbody2D body = go.GetComponent<Rigidbody2D>();
                if (body != null) {
                    go.transform.Translate(body.velocity * dt);
                }
                CircleCollider2D c = go.GetComponent<CircleCollider2D>();
                if (c != null && c.enabled) {
                    colliders.Add(c);
                    moving.Add(body != null);
                }
            }
            Vector2[] at = colliders.Select(c => (Vector2) c.transform.position).ToArray();
            HashSet<(CircleCollider2D, CircleCollider2D)> now = new HashSet<(CircleCollider2D, CircleCollider2D)>();
            // Sorted by height, a collider is checked only against those within reach above it.
            float widest = colliders.Count == 0 ? 0 : 2 * colliders.Max(c => c.radius);
            int[] byHeight = Enumerable.Range(0, colliders.Count).OrderBy(i => at[i].y).ToArray();
            for (int a = 0; a < byHeight.Length; a++) {
                for (int b = a + 1; b < byHeight.Length && at[byHeight[b]].y - at[byHeight[a]].y < widest; b++) {
                    int i = Math.Min(byHeight[a], byHeight[b]);
                    int j = Math.Max(byHeight[a], byHeight[b]);
                    float reach = colliders[i].radius + colliders[j].radius;
                    // Every overlapping pair counts as a trigger here, with no isTrigger check;
                    // Unity sends OnTriggerEnter2D only when one collider is a trigger, and
                    // OnCollisionEnter2D otherwise.
                    if ((moving[i] || moving[j]) && (at[i] - at[j]).sqrMagnitude < reach * reach) {
                        now.Add((colliders[i], colliders[j]));
                    }
                }
            }
            foreach ((CircleCollider2D a, CircleCollider2D b) in now.Where(p => !touching.Contains(p)).ToList()) {
                Tell(a, b, true);
            }
            foreach ((CircleCollider2D a, CircleCollider2D b) in touching.Where(p => !now.Contains(p)).ToList()) {
                if (!a.destroyed && !b.destroyed) {
                    Tell(a, b, false);
                }
            }
            touching = now;
        }

        static void Tell(CircleCollider2D a, CircleCollider2D b, bool enter) {
            foreach ((Collider2D self, Collider2D other) in new[] { (a, b), (b, a) }) {
                // Only enabled scripts get the call here, while Unity also sends trigger messages
                // to disabled MonoBehaviours.
                foreach (MonoBehaviour mb in self.gameObject.components.OfType<MonoBehaviour>().Where(m => m.enabled).ToList()) {
                    System.Action<Collider2D> call = enter ? mb.triggerEnter : mb.triggerExit;
                    if (call != null) {
                        Engine.Call(() => call(other));
                    }
                }
            }
        }
    }
}
