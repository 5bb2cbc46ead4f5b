// Stand-in for the Unity engine: colliders, rigidbodies, raycasts and animations. The host plays
// the physics engine: it sends OnTriggerEnter/Exit and OnCollisionEnter with SendMessage.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Collision
    {
        public Collision(GameObject other) { gameObject = other; }
        public GameObject gameObject { get; }
    }

    public class Collider : Component { }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class WheelCollider : Collider
    {
        public float rpm, steerAngle, radius, suspensionDistance;
    }

    [Flags]
    public enum RigidbodyConstraints { None = 0, FreezeRotationX = 16, FreezeRotationZ = 64, FreezeAll = 126 }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    public static class Physics
    {
        /// <summary>Nearest hit of the ray on an active BoxCollider, each an axis-aligned box around its position.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            var d = direction.normalized;
            float nearest = float.PositiveInfinity;
            // Only BoxColliders count, as world-axis boxes ignoring rotation, scale and centre
            // offset; Unity's Raycast tests all collider types in their real pose.
            foreach (var box in Engine.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<BoxCollider>()))
            {
                var centre = box.transform.position;
                float enter = 0, exit = maxDistance;
                for (int axis = 0; axis < 3 && enter <= exit; axis++)
                {
                    float o = axis == 0 ? origin.x : axis == 1 ? origin.y : origin.z;
                    float dir = axis == 0 ? d.x : axis == 1 ? d.y : d.z;
                    float c = axis == 0 ? centre.x : axis == 1 ? centre.y : centre.z;
                    float half = (axis == 0 ? box.size.x : axis == 1 ? box.size.y : box.size.z) / 2;
                    if (dir == 0) { if (o < c - half || o > c + half) exit = -1; continue; }
                    float t1 = (c - half - o) / dir, t2 = (c + half - o) / dir;
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    exit = Math.Min(exit, Math.Max(t1, t2));
                }
                if (enter <= exit && enter < nearest) nearest = enter;
            }
            if (float.IsPositiveInfinity(nearest)) return false;
            hitInfo.point = origin + d * nearest;
            return true;
        }
    }

    public enum WrapMode { Once = 1, Loop = 2 }

    public class AnimationClip : Object { }

    public class AnimationState
    {
        public WrapMode wrapMode;
    }

    public class Animation : Behaviour
    {
        readonly System.Collections.Generic.Dictionary<string, AnimationState> states = new System.Collections.Generic.Dictionary<string, AnimationState>();
        string playing;

        public AnimationState this[string name]
        {
            get
            {
                // Any name gets a new state here; Unity gives null for a name with no clip.
                if (!states.TryGetValue(name, out var state)) states[name] = state = new AnimationState();
                return state;
            }
        }
        /// <summary>
        /// Always true here; Unity returns false when the clip doesn't exist.
        /// </summary>
        public bool Play(string animation) { playing = animation; return true; }
        public bool IsPlaying(string name) { return playing == name; }
    }
}
