// Stand-in for the Unity engine's rendering, camera and audio types: they hold what the scripts
// set and read; nothing is drawn and no sound is made. An AudioSource records what it played.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Renderer.material copies the shared material once and keeps that copy until material is
    /// assigned again. Camera.main searches by tag on every read.
    /// </summary>
    public class Texture : Object { }
    public class Shader : Object { }
    public class Font : Object { }
    public class AudioClip : Object { }

    public class Material : Object
    {
        public Texture mainTexture;
        public Color color = Color.white;
        public Shader shader;
        public Vector2 mainTextureOffset;
        internal Material Copy() { return (Material)MemberwiseClone(); }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        /// <summary>The material as assigned; reading material gives this renderer its own copy first.</summary>
        public Material sharedMaterial;
        bool own;
        public Material material
        {
            get
            {
                if (!own && sharedMaterial != null) { sharedMaterial = sharedMaterial.Copy(); own = true; }
                return sharedMaterial;
            }
            set { sharedMaterial = value; own = false; }
        }
        public Bounds bounds { get { return transform.Box(); } }
        internal override Component CloneBuiltin() { Renderer r = (Renderer)base.CloneBuiltin(); r.own = false; return r; }
    }

    public class MeshRenderer : Renderer { }

    public class ParticleSystem : Component
    {
        public Color startColor = Color.white;
        public float startSize = 1, startRotation, emissionRate = 10;
        public bool enableEmission = true;
    }

    public class GUIText : Component
    {
        public string text = "";
        public Font font;
    }

    public class Camera : Component
    {
        public float orthographicSize = 5;
        public int pixelWidth { get { return Screen.width; } }
        public int pixelHeight { get { return Screen.height; } }

        public static Camera main
        {
            get { GameObject g = GameObject.FindGameObjectWithTag("MainCamera"); return g == null ? null : g.GetComponent<Camera>(); }
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            // Only an orthographic camera facing along z is modelled: rotation is ignored and p.z
            // is added to the camera's z, unlike Unity.
            Vector3 c = transform.position;
            float aspect = (float)pixelWidth / pixelHeight;
            return new Vector3(c.x + (p.x / pixelWidth * 2 - 1) * orthographicSize * aspect,
                c.y + (p.y / pixelHeight * 2 - 1) * orthographicSize, c.z + p.z);
        }
    }

    public class AudioSource : Component
    {
        /// <summary>What every source played, in order: "object: what".</summary>
        public static readonly List<string> played = new List<string>();
        public float volume = 1;
        public void Play() { played.Add(name + ": Play"); }
        public void Stop() { played.Add(name + ": Stop"); }
        public void PlayOneShot(AudioClip clip) { played.Add(name + ": " + (clip == null ? "(none)" : clip.name)); }
    }
}
