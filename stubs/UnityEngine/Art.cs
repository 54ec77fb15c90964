// Stand-in for Unity's art, audio, particle, animation and camera types: nothing is drawn or heard here; they hold their values.

namespace UnityEngine
{
    public class Texture2D : Object
    {
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        public Rect rect { get; private set; }

        /// <summary>Left, bottom, right and top border widths in pixels.</summary>
        public Vector4 border { get; private set; }

        /// <summary>
        /// Ignores the pivot and leaves border at zero; a Unity sprite keeps the pivot it was
        /// created with.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, rect = rect };
    }

    public class Material : Object
    {
        public Color color { get; set; } = Color.white;

        /// <summary>
        /// Only "_Color" counts here; Unity asks the material's shader.
        /// </summary>
        public bool HasProperty(string name) => name == "_Color";
    }

    public class Renderer : Component
    {
        public Material material { get; set; } = new Material();
    }

    public class TextMesh : Component
    {
        [SerializeField] string m_Text = string.Empty;
        [SerializeField] Color m_Color = Color.white;

        public string text
        {
            get { return m_Text; }
            set { m_Text = value; }
        }

        public Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public Rect pixelRect => new Rect(0f, 0f, Screen.width, Screen.height);

        /// <summary>An orthographic camera at its transform, looking down z, over a Screen-sized view.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            // Ignores rotation and projection mode; Unity maps through the camera's full view and
            // projection matrices.
            float unitsToPixels = Screen.height / (2f * orthographicSize);
            Vector3 offset = position - transform.position;
            return new Vector3(Screen.width / 2f + offset.x * unitsToPixels, Screen.height / 2f + offset.y * unitsToPixels, offset.z);
        }
    }

    internal static class Screen
    {
        /// <summary>
        /// Fixed here; Unity's Screen reports the real window size.
        /// </summary>
        public static int width => 1080;
        public static int height => 1920;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        public bool mute;

        public bool isPlaying { get; private set; }

        /// <summary>
        /// Playback never ends by itself here; in Unity, isPlaying turns false once a non-looping
        /// clip finishes.
        /// </summary>
        public void Play() => isPlaying = clip != null;

        public void Stop() => isPlaying = false;

    }

    public class ParticleSystem : Component
    {
        public struct MainModule
        {
            readonly ParticleSystem system;

            internal MainModule(ParticleSystem system)
            {
                this.system = system;
            }

            public float duration => system.duration;

            public float simulationSpeed
            {
                get { return system.simulationSpeed; }
                set { system.simulationSpeed = value; }
            }

            public bool useUnscaledTime
            {
                get { return system.useUnscaledTime; }
                set { system.useUnscaledTime = value; }
            }
        }

        [SerializeField] float duration = 1f;
        [SerializeField] float simulationSpeed = 1f;
        [SerializeField] bool useUnscaledTime;

        public MainModule main => new MainModule(this);

        public bool isPlaying { get; private set; }

        public void Play(bool withChildren = true) => isPlaying = true;

        public void Stop(bool withChildren = true) => isPlaying = false;

        public void Clear(bool withChildren = true)
        {
        }
    }

    public class AnimationClip : Object
    {
        public float length = 1f;
    }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips = new AnimationClip[0];
    }

    public struct AnimatorStateInfo
    {
        public int fullPathHash { get; internal set; }

        public float normalizedTime { get; internal set; }
    }

    /// <summary>Holds the state last played; with no clips here, a state lasts one second (normalizedTime counts from Play).</summary>
    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        string state = string.Empty;
        float playedAt;

        public static int StringToHash(string name)
        {
            unchecked
            {
                int hash = 17;
                foreach (char c in name)
                {
                    hash = hash * 31 + c;
                }

                return hash;
            }
        }

        public void Play(string stateName)
        {
            state = stateName;
            playedAt = Time.time;
        }

        public void Stop() => state = string.Empty;

        /// <summary>
        /// Ignored here; Unity stores the parameter for the controller's transitions.
        /// </summary>
        public void SetBool(string name, bool value)
        {
        }

        /// <summary>
        /// Here normalizedTime is the seconds since Play and layerIndex is ignored; Unity's
        /// normalizedTime counts in lengths of the state.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) =>
            new AnimatorStateInfo { fullPathHash = StringToHash("Base." + state), normalizedTime = Time.time - playedAt };
    }

    public class Animation : Behaviour
    {
        public bool isPlaying => false;

        public bool Play() => true;

        public bool Play(string animation) => true;
    }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }
}
