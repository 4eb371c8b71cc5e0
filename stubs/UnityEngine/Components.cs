// Stand-in for the Unity engine: sound, animation, cameras, GUI elements and box physics.
// Nothing is drawn or heard: what a device would play is printed, one line each.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public void PlayOneShot(AudioClip clip) => Host.Print($"sound {clip.name} on {name}");
    }

    /// <summary>A clip plays for its length in game time; an unknown clip does not play.</summary>
    public class Animation : Behaviour
    {
        readonly Dictionary<string, float> lengths = new Dictionary<string, float>();
        string playing;
        float end;

        /// <summary>The clip played when the object becomes active.</summary>
        public string clip;

        public void AddClip(string name, float length) => lengths[name] = length;

        public bool Play(string animation) => Start(animation, "");

        public void CrossFade(string animation, float fadeLength) => Start(animation, $" (cross-fade {fadeLength}s)");

        bool Start(string animation, string how)
        {
            if (!lengths.TryGetValue(animation, out var length))
            {
                Host.Print($"animation {animation} not found on {name}");
                return false;
            }
            Host.Print($"animation {animation}{how} on {name}");
            playing = animation;
            end = Time.time + length;
            return true;
        }

        public bool IsPlaying(string name) => playing == name && isPlaying;
        public bool isPlaying => playing != null && Time.time < end;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class GUIText : Behaviour
    {
        public string text;
    }

    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Rect pixelInset;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class Camera : Behaviour
    {
        /// <summary>The first enabled camera of the scene.</summary>
        public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled);

        /// <summary>
        /// The screen is laid on the world plane z = 0, one pixel a unit, and the ray looks along
        /// +z from the touched pixel: a button at pixel (x, y) is a collider around (x, y) just
        /// past z = 0.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position) => new Ray(new Vector3(position.x, position.y, 0), Vector3.forward);
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    /// <summary>An axis-aligned box of the given size around the object's position plus center.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
        public Vector3 center;
        internal float Min(int axis) => transform.position[axis] + center[axis] - size[axis] / 2;
        internal float Max(int axis) => transform.position[axis] + center[axis] + size[axis] / 2;
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    /// <summary>
    /// Each frame, boxes of active objects that start to overlap send OnTriggerEnter(other collider)
    /// to every behaviour of both objects when either is a trigger, else OnCollisionEnter. Boxes
    /// under one root object are parts of one body and never meet.
    /// </summary>
    public static class Physics
    {
        internal static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

        internal static void Step()
        {
            var boxes = Object.FindObjectsOfType<BoxCollider>();
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < boxes.Length; i++)
                for (int j = i + 1; j < boxes.Length; j++)
                {
                    BoxCollider a = boxes[i], b = boxes[j];
                    if (a.transform.root == b.transform.root || !Enumerable.Range(0, 3).All(k => a.Min(k) < b.Max(k) && b.Min(k) < a.Max(k)))
                        continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    if (a.isTrigger || b.isTrigger)
                    {
                        Host.Send(a.gameObject, "OnTriggerEnter", typeof(Collider), b);
                        Host.Send(b.gameObject, "OnTriggerEnter", typeof(Collider), a);
                    }
                    else
                    {
                        Host.Send(a.gameObject, "OnCollisionEnter", typeof(Collision), new Collision { gameObject = b.gameObject });
                        Host.Send(b.gameObject, "OnCollisionEnter", typeof(Collision), new Collision { gameObject = a.gameObject });
                    }
                }
            touching = now;
        }

        /// <summary>The nearest box of an active object that the ray passes through.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = default;
            float best = float.PositiveInfinity;
            foreach (var box in Object.FindObjectsOfType<BoxCollider>())
            {
                float near = 0, far = float.PositiveInfinity;
                for (int k = 0; k < 3 && near <= far; k++)
                {
                    float o = ray.origin[k], d = ray.direction[k];
                    if (d == 0)
                    {
                        if (o < box.Min(k) || o > box.Max(k)) near = float.PositiveInfinity;
                        continue;
                    }
                    float t1 = (box.Min(k) - o) / d, t2 = (box.Max(k) - o) / d;
                    near = System.Math.Max(near, System.Math.Min(t1, t2));
                    far = System.Math.Min(far, System.Math.Max(t1, t2));
                }
                if (near <= far && near < best)
                {
                    best = near;
                    hit = new RaycastHit { transform = box.transform };
                }
            }
            return hit.transform != null;
        }
    }
}
