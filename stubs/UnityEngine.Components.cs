// Stand-in for the Unity engine's built-in components and assets: a plain box physics (Collider,
// CharacterController), Camera, Canvas, RenderSettings, Animation, AudioSource, Renderer,
// ParticleEmitter, Material, Texture, Sprite, AudioClip and the inspector attributes. Nothing is
// drawn or heard: each keeps the state the scripts set.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    // An axis-aligned box around the object's position.
    public class Collider : Component
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        public bool isTrigger;

        internal Vector3 Min { get { return transform.position + center - size * 0.5f; } }
        internal Vector3 Max { get { return transform.position + center + size * 0.5f; } }
    }

    // Moves its object; the ground is the plane y = 0.
    public class CharacterController : Collider
    {
        public bool detectCollisions = true;
        public bool isGrounded { get; private set; }

        /// <summary>
        /// Returns nothing, where Unity returns CollisionFlags, and meets no other collider: only a
        /// position below y = 0 is lifted back to it, whereas Unity sweeps the controller against
        /// the scene.
        /// </summary>
        public void Move(Vector3 motion)
        {
            Vector3 p = transform.position + motion;
            isGrounded = p.y <= 0f;
            if (isGrounded) p.y = 0f;
            transform.position = p;
        }
    }

    // Each frame, every pair of active colliders, one at least a trigger, whose boxes overlap now
    // and did not in the frame before, sends OnTriggerEnter(other) to the scripts of both objects.
    internal static class Physics
    {
        static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

        internal static void Clear()
        {
            touching.Clear();
        }

        /// <summary>
        /// Unlike Unity, a pair counts even when neither object has a Rigidbody or a
        /// CharacterController, and OnTriggerStay and OnTriggerExit are never sent.
        /// </summary>
        internal static void Step()
        {
            List<Collider> all = new List<Collider>();
            foreach (GameObject go in Engine.ActiveObjects())
            {
                foreach (Component c in go.components)
                {
                    Collider col = c as Collider;
                    CharacterController cc = c as CharacterController;
                    if (col != null && (cc == null || cc.detectCollisions)) all.Add(col);
                }
            }
            all = all.OrderBy(c => c.Min.z).ToList();
            HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
            List<Tuple<Collider, Collider>> entered = new List<Tuple<Collider, Collider>>();
            for (int i = 0; i < all.Count; i++)
            {
                Vector3 aMin = all[i].Min, aMax = all[i].Max;
                for (int j = i + 1; j < all.Count; j++)
                {
                    Vector3 bMin = all[j].Min, bMax = all[j].Max;
                    if (bMin.z >= aMax.z) break;
                    if (!all[i].isTrigger && !all[j].isTrigger) continue;
                    if (aMin.x >= bMax.x || bMin.x >= aMax.x || aMin.y >= bMax.y || bMin.y >= aMax.y) continue;
                    Tuple<Collider, Collider> pair = Tuple.Create(all[i], all[j]);
                    if (!touching.Contains(pair) && !touching.Contains(Tuple.Create(all[j], all[i]))) entered.Add(pair);
                    now.Add(pair);
                }
            }
            touching = now;
            foreach (Tuple<Collider, Collider> pair in entered)
            {
                Enter(pair.Item1, pair.Item2);
                Enter(pair.Item2, pair.Item1);
            }
        }

        static void Enter(Collider self, Collider other)
        {
            if (!self.gameObject.activeInHierarchy || !other.gameObject.activeInHierarchy) return;
            foreach (Component c in self.gameObject.components.ToArray())
            {
                if (c is MonoBehaviour && !c.destroyed) Engine.Send((MonoBehaviour)c, "OnTriggerEnter", other);
            }
        }
    }

    public class Camera : Behaviour
    {
        public float farClipPlane = 1000f;

        // The enabled camera tagged MainCamera.
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.ActiveObjects())
                {
                    Camera camera = go.tag == "MainCamera" ? go.GetComponent<Camera>() : null;
                    if (camera != null && camera.enabled) return camera;
                }
                return null;
            }
        }
    }

    public enum RenderMode
    {
        ScreenSpaceOverlay,
        ScreenSpaceCamera
    }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode;
    }

    public static class RenderSettings
    {
        public static bool fog;
        public static float fogStartDistance;
        public static float fogEndDistance = 300f;
    }

    // Keeps the clip that plays.
    public class Animation : Behaviour
    {
        string playing;

        /// <summary>
        /// Any name is taken and plays until stopped; Unity's Play returns false for an unknown
        /// clip, and a clip that does not loop stops when it ends.
        /// </summary>
        public void Play(string animation)
        {
            playing = animation;
        }

        public void Stop(string animation)
        {
            if (playing == animation) playing = null;
        }

        public bool IsPlaying(string animation)
        {
            return playing == animation;
        }
    }

    public class AudioClip : Object
    {
    }

    // Keeps what plays: the clip it plays, and the last clip played once over it.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool mute;
        public bool isPlaying { get; private set; }
        public AudioClip lastOneShot { get; private set; }

        public void Play()
        {
            // Stays true until Stop, as nothing ever finishes here; in Unity it turns false once a
            // clip that does not loop has played out.
            isPlaying = clip != null;
        }

        public void Stop()
        {
            isPlaying = false;
            lastOneShot = null;
        }

        public void PlayOneShot(AudioClip clip)
        {
            lastOneShot = clip;
        }
    }

    public class Texture : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
        public Texture mainTexture;
        readonly Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();

        public void SetVector(string propertyName, Vector4 vector)
        {
            vectors[propertyName] = vector;
        }

        public Vector4 GetVector(string propertyName)
        {
            Vector4 v;
            vectors.TryGetValue(propertyName, out v);
            return v;
        }
    }

    public class Renderer : Component
    {
        public Material sharedMaterial;
    }

    public class ParticleEmitter : Component
    {
        public bool emit;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored: nothing is added, unlike Unity, which adds the required component
        /// when the script is added in the editor.
        /// </summary>
        public RequireComponent(Type type)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void RemoveAllListeners()
        {
            listeners.Clear();
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
            {
                call();
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        [SerializeField]
        float fill = 1f;

        // Held within 0 and 1.
        public float fillAmount
        {
            get { return fill; }
            set { fill = Mathf.Clamp(value, 0f, 1f); }
        }
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }

    public class HorizontalLayoutGroup : Behaviour
    {
    }
}
