// Stand-in for the Unity engine: the small physics (box colliders, CharacterController grounded at y <= 0,
// triggers, RaycastAll), Camera, and data holders that record what is set (Animator, Animation, AudioSource, ParticleSystem).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Bounds
    {
        public Vector3 center, extents;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }
        public Vector3 size => extents * 2;
        public Vector3 min => center - extents;
        public Vector3 max => center + extents;
        public bool Intersects(Bounds b) =>
            min.x <= b.max.x && max.x >= b.min.x && min.y <= b.max.y && max.y >= b.min.y && min.z <= b.max.z && max.z >= b.min.z;
        public bool IntersectRay(Ray ray, out float distance)
        {
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            distance = 0;
            for (int i = 0; i < 3; i++)
            {
                float o = ray.origin[i], d = ray.direction[i], lo = min[i], hi = max[i];
                if (Math.Abs(d) < 1e-8f) { if (o < lo || o > hi) return false; continue; }
                float t1 = (lo - o) / d, t2 = (hi - o) / d;
                tmin = Math.Max(tmin, Math.Min(t1, t2));
                tmax = Math.Min(tmax, Math.Max(t1, t2));
            }
            if (tmax < Math.Max(tmin, 0)) return false;
            distance = Math.Max(tmin, 0);
            return true;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
        protected Bounds box(Vector3 center, Vector3 size)
        {
            Vector3 s = transform.lossyScale;
            return new Bounds(transform.TransformPoint(center), new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)));
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;
        public override Bounds bounds => box(center, size);
    }


    public class BoxCollider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;
        public bool isTrigger;
    }

    [Flags] public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

    public class CharacterController : Collider
    {
        public Vector3 center = Vector3.zero;
        public float height = 2, radius = 0.5f;
        public bool isGrounded { get; private set; }
        public Vector3 velocity { get; private set; }
        public override Bounds bounds => box(center, new Vector3(radius * 2, Math.Max(height, radius * 2), radius * 2));
        /// <summary>Moves the transform; the road is at y = 0: reaching it stops the fall and grounds the controller.</summary>
        public CollisionFlags Move(Vector3 motion)
        {
            // Unity's CharacterController.Move is blocked by scene colliders and reports hits
            // through OnControllerColliderHit; here only the y = 0 plane stops the move, and every
            // other collider is passed through.
            Vector3 p = transform.position + motion;
            isGrounded = p.y <= 0;
            if (isGrounded) p.y = 0;
            velocity = Time.deltaTime > 0 ? (p - transform.position) / Time.deltaTime : Vector3.zero;
            transform.position = p;
            return isGrounded ? CollisionFlags.Below : CollisionFlags.None;
        }
    }

    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
    [Flags] public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126 }

    /// <summary>Keeps the values set on it; forces add to velocity.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public float mass = 1, drag, angularDrag = 0.05f;
        public bool useGravity = true, isKinematic;
        public RigidbodyConstraints constraints;
        public void AddForce(Vector3 force) => AddForce(force, ForceMode.Force);
        /// <summary>
        /// Acceleration and Impulse both add the force unchanged here, ignoring mass and time step,
        /// whereas Unity scales Acceleration by the time step and divides Impulse by mass.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode) { velocity += mode == ForceMode.Force ? force * Time.fixedDeltaTime / mass : force; }
        public void AddRelativeTorque(Vector3 torque) { angularVelocity += transform.rotation * torque * Time.fixedDeltaTime / mass; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Transform transform => collider?.transform;
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
        public Vector3 normal { get; internal set; }
    }

    public struct ContactPoint
    {
        public Vector3 point, normal;
        public Collider thisCollider, otherCollider;
    }

    public class Collision
    {
        public ContactPoint[] contacts = new ContactPoint[0];
        public Collider collider;
        public GameObject gameObject => collider?.gameObject;
        public Transform transform => collider?.transform;
    }

    public class ControllerColliderHit
    {
        public CharacterController controller;
        public Collider collider;
        public GameObject gameObject => collider?.gameObject;
        public Transform transform => collider?.transform;
        public Vector3 point, normal;
    }

    public static class Physics
    {
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = float.PositiveInfinity)
        {
            var hits = new List<RaycastHit>();
            foreach (Collider c in Engine.colliders())
                if (c.bounds.IntersectRay(ray, out float d) && d <= maxDistance)
                    hits.Add(new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d), normal = -ray.direction });
            // Hits come sorted by distance, which Unity's RaycastAll does not promise, and each
            // normal is the reversed ray direction rather than the surface normal of the face that
            // was hit.
            return hits.OrderBy(h => h.distance).ToArray();
        }
    }

    public class Camera : Behaviour
    {
        public Color backgroundColor = new Color(0, 0, 0);
        public float fieldOfView = 60, orthographicSize = 5, nearClipPlane = 0.3f, farClipPlane = 1000, depth;
        public bool orthographic;
        float aspect => (float)Screen.width / Screen.height;
        public Ray ScreenPointToRay(Vector3 p)
        {
            float nx = 2 * p.x / Screen.width - 1, ny = 2 * p.y / Screen.height - 1;
            if (orthographic)
                return new Ray(transform.position + transform.rotation * new Vector3(nx * orthographicSize * aspect, ny * orthographicSize, 0), transform.forward);
            float tan = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            return new Ray(transform.position, transform.rotation * new Vector3(nx * tan * aspect, ny * tan, 1));
        }
        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (w - transform.position);
            float nx, ny;
            if (orthographic) { nx = l.x / (orthographicSize * aspect); ny = l.y / orthographicSize; }
            else { float tan = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); nx = l.x / (l.z * tan * aspect); ny = l.y / (l.z * tan); }
            return new Vector3((nx + 1) / 2 * Screen.width, (ny + 1) / 2 * Screen.height, l.z);
        }
    }

    public class AudioListener : Behaviour { }

    public class AudioClip : Object
    {
        /// <summary>Seconds; a blank placeholder clip lasts one second.</summary>
        public float length = 1;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1;
        public bool loop, mute;
        bool playing, paused;
        float startedAt, pausedAt;
        /// <summary>The clips played as one-shots, newest last.</summary>
        public readonly List<AudioClip> oneShots = new List<AudioClip>();
        public bool isPlaying => playing && !paused && (loop || clip == null || Time.time - startedAt < clip.length);
        public void Play() { playing = true; paused = false; startedAt = Time.time; }
        public void Stop() { playing = false; paused = false; }
        public void Pause() { if (!paused) { paused = true; pausedAt = Time.time; } }
        public void PlayOneShot(AudioClip c) => PlayOneShot(c, 1);
        public void PlayOneShot(AudioClip c, float volumeScale) { if (c != null) oneShots.Add(c); }
    }

    public struct AnimatorStateInfo
    {
        internal string state;
        public int fullPathHash => Animator.StringToHash("Base Layer." + state);
        public int nameHash => fullPathHash;
        public float normalizedTime { get; internal set; }
    }

    public struct AnimatorClipInfo
    {
        public AnimationClip clip { get; internal set; }
    }

    public class AnimationClip : Object { public float length = 1; }

    /// <summary>Records the parameters set on it; a trigger makes its name the current state.</summary>
    public class Animator : Behaviour
    {
        public string state = "Idle";
        public float speed = 1;
        float enteredAt;
        public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public readonly List<string> triggers = new List<string>();
        public static int StringToHash(string name)
        {
            unchecked { int h = (int)2166136261; foreach (char c in name) h = (h ^ c) * 16777619; return h; }
        }
        public void SetBool(string name, bool v) => parameters[name] = v;
        /// <summary>
        /// In Unity a trigger only feeds transitions defined in the controller; here it switches
        /// the state to the trigger's name at once.
        /// </summary>
        public void SetTrigger(string name) { triggers.Add(name); Play(name); }
        public void Play(string name) { state = name; enteredAt = Time.time; }
        /// <summary>
        /// normalizedTime here is seconds since the state was entered, scaled by neither clip
        /// length nor speed, whereas Unity gives the fraction of the clip played, so 1.5 there
        /// means one and a half loops.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) => new AnimatorStateInfo { state = state, normalizedTime = Time.time - enteredAt };
        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layer) => new[] { new AnimatorClipInfo { clip = new AnimationClip { name = state } } };
    }

    public class Animation : Behaviour
    {
        public AnimationClip clip;
        public string playing;
        float startedAt;
        public bool isPlaying => playing != null && Time.time - startedAt < (clip?.length ?? 1);
        public bool Play() => Play(clip?.name ?? "default");
        public bool Play(string name) { playing = name; startedAt = Time.time; return true; }
        /// <summary>
        /// Queued names are only recorded and never played, whereas Unity starts each one after the
        /// current clip ends.
        /// </summary>
        public void PlayQueued(string name) { queued.Add(name); }
        public readonly List<string> queued = new List<string>();
        public void Stop() { playing = null; }
    }

    /// <summary>Records plays.</summary>
    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public int plays { get; private set; }
        public bool loop;
        public void Play() { isPlaying = true; plays++; }
        public void Stop() { isPlaying = false; }
    }


    public class GUIContent
    {
        public string text;
        public GUIContent() { }
        public GUIContent(string text) { this.text = text; }
    }
}
