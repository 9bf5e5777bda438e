// Stand-in for the Unity engine's built-in components and assets that the game uses: cameras
// (orthographic only), and renderers, particles, animators and audio kept as plain state that
// the host can read back. Nothing is drawn or heard.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public static Camera main
        {
            get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera")); }
        }

        public float aspect { get { return (float)Screen.width / Screen.height; } }

        /// <summary>
        /// This stub always projects orthographically and ignores the camera's rotation; Unity's
        /// camera applies its full transform and can be perspective.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width - 0.5f) * 2f * orthographicSize * aspect,
                c.y + (p.y / Screen.height - 0.5f) * 2f * orthographicSize, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(((p.x - c.x) / (2f * orthographicSize * aspect) + 0.5f) * Screen.width,
                ((p.y - c.y) / (2f * orthographicSize) + 0.5f) * Screen.height, p.z - c.z);
        }

        public Ray ScreenPointToRay(Vector3 p)
        {
            Vector3 origin = ScreenToWorldPoint(p);
            origin.z = transform.position.z;
            // The ray here always points along world +z, while Unity's points along the camera's
            // forward direction.
            return new Ray(origin, new Vector3(0f, 0f, 1f));
        }
    }

    public class Sprite : Object { }

    public class Material : Object { }

    public class MaterialPropertyBlock
    {
        internal readonly Dictionary<string, float> m_Floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value) { m_Floats[name] = value; }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool enabled = true;
        public bool flipX, flipY;
        public int sortingOrder;
        public Material material;
        Dictionary<string, float> m_Block = new Dictionary<string, float>();

        public void GetPropertyBlock(MaterialPropertyBlock block)
        {
            block.m_Floats.Clear();
            foreach (KeyValuePair<string, float> p in m_Block) block.m_Floats[p.Key] = p.Value;
        }

        public void SetPropertyBlock(MaterialPropertyBlock block) { m_Block = new Dictionary<string, float>(block.m_Floats); }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public Color startColor { get; set; } = Color.white;

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public struct AnimatorStateInfo
    {
        internal string m_Name;

        public bool IsName(string name) { return m_Name == name; }
    }

    public class Animator : Behaviour
    {
        public float speed = 1f;
        Dictionary<string, object> m_Parameters = new Dictionary<string, object>();
        Dictionary<int, float> m_Weights = new Dictionary<int, float>();
        Dictionary<int, string> m_States = new Dictionary<int, string>();

        public void SetBool(string name, bool value) { m_Parameters[name] = value; }
        public bool GetBool(string name) { object v; return m_Parameters.TryGetValue(name, out v) && v is bool b && b; }
        public void SetInteger(string name, int value) { m_Parameters[name] = value; }
        public void SetFloat(string name, float value) { m_Parameters[name] = value; }
        public float GetFloat(string name) { object v; return m_Parameters.TryGetValue(name, out v) && v is float f ? f : 0f; }
        public void SetLayerWeight(int layer, float weight) { m_Weights[layer] = weight; }
        public float GetLayerWeight(int layer) { float w; return m_Weights.TryGetValue(layer, out w) ? w : 0f; }
        public void Play(string stateName, int layer = -1) { m_States[layer < 0 ? 0 : layer] = stateName; }
        /// <summary>
        /// This stub always returns false, since Play switches state at once; Unity reports true
        /// while a transition is blending.
        /// </summary>
        public bool IsInTransition(int layer) { return false; }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer)
        {
            string s;
            // In this stub a layer that was never played reads as "Idle"; Unity reports the
            // controller's actual current state.
            return new AnimatorStateInfo { m_Name = m_States.TryGetValue(layer, out s) ? s : "Idle" };
        }

        // host: the played state of layer 0 and the bools that are on, for a text view
        public override string ToString()
        {
            return GetCurrentAnimatorStateInfo(0).m_Name + string.Concat(m_Parameters.Where(p => p.Value is bool b && b).Select(p => " +" + p.Key));
        }
    }

    public class AudioClip : Object
    {
        public float length { get; set; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        // host: the clips of PlayOneShot, in order
        public readonly List<AudioClip> PlayedShots = new List<AudioClip>();
        bool m_Playing;
        float m_StartTime;

        public bool isPlaying
        {
            get { return m_Playing && (loop || clip == null || Time.time - m_StartTime < clip.length); }
        }

        public void Play()
        {
            m_Playing = true;
            m_StartTime = Time.time;
        }

        public void Stop() { m_Playing = false; }

        public void PlayOneShot(AudioClip shot) { PlayedShots.Add(shot); }
    }
}
