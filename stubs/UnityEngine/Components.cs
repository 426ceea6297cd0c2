// Stand-in for Unity's built-in components and assets: physics, audio, rendering, terrain and particles (plain state).
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public float mass = 1;
        public bool isKinematic;
        public RigidbodyInterpolation interpolation;
        // Changes the velocity by force / mass over one fixed step.
        public void AddForce(Vector3 force)
        {
            // Here the velocity changes at once; Unity applies the force during its next physics
            // step.
            if (!isKinematic) velocity += force / mass * Time.fixedDeltaTime;
        }
        public void AddExplosionForce(float force, Vector3 at, float radius)
        {
            Vector3 d = transform.position - at;
            if (isKinematic || d.magnitude > radius) return;
            AddForce(d.normalized * force * (1 - d.magnitude / radius));
        }
    }

    public class Collider : Component
    {
        public bool enabled = true, isTrigger;
    }
    public class BoxCollider : Collider { }
    public class TerrainCollider : Collider { public TerrainData terrainData; }

    public class Joint : Component
    {
        public float breakForce = Mathf.Infinity;
        public Rigidbody connectedBody;
    }
    public enum RigidbodyInterpolation { None, Interpolate, Extrapolate }
    public struct JointMotor { public float targetVelocity, force; }
    public class HingeJoint : Joint { public JointMotor motor; }
    public class FixedJoint : Joint { }

    public class AudioClip : Object { public float length; }

    public class AudioSource : Behaviour
    {
        float vol = 1;
        public AudioClip clip;
        public float pitch = 1;
        public bool loop, playOnAwake = true;
        public bool isPlaying { get; private set; }
        public float volume { get { return vol; } set { vol = Mathf.Clamp01(value); } }
        /// <summary>
        /// Here isPlaying stays true until Stop is called; in Unity it turns false when a clip that
        /// does not loop ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        /// <summary>
        /// In this stub PlayOneShot plays nothing, unlike in Unity.
        /// </summary>
        public void PlayOneShot(AudioClip c) { }
        // A new object plays the clip at the point and is destroyed when the clip ends.
        public static void PlayClipAtPoint(AudioClip c, Vector3 position)
        {
            GameObject g = new GameObject("One shot audio");
            g.transform.position = position;
            AudioSource s = g.AddComponent<AudioSource>();
            s.clip = c;
            s.Play();
            Destroy(g, c.length);
        }
    }
    public class AudioLowPassFilter : Behaviour { }

    public class Light : Behaviour
    {
        public float intensity = 1;
        public Color color = Color.white;
    }
    public class LensFlare : Behaviour
    {
        public float brightness = 1;
        public Color color = Color.white;
    }
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
    }

    public class Shader : Object
    {
        /// <summary>
        /// Here any name gives a new shader; Unity gives null for a shader it cannot find.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }
    public class Texture : Object { }
    public class Material : Object
    {
        public Shader shader;
        public Color color = Color.white;
        public Material() { }
        System.Collections.Generic.Dictionary<string, float> floats = new System.Collections.Generic.Dictionary<string, float>();
        public Material(Material m) { name = m.name; shader = m.shader; color = m.color; floats = new System.Collections.Generic.Dictionary<string, float>(m.floats); }
        public void SetFloat(string n, float v) { floats[n] = v; }
        public float GetFloat(string n) { float v; floats.TryGetValue(n, out v); return v; }
    }

    public class Mesh : Object
    {
        Vector3[] verts = new Vector3[0];
        public Mesh() { }
        public Mesh(Mesh m) { verts = (Vector3[])m.verts.Clone(); }
        // Hands out a copy, as Unity does.
        public Vector3[] vertices { get { return (Vector3[])verts.Clone(); } set { verts = (Vector3[])value.Clone(); } }
        public void RecalculateBounds() { }
    }
    public class MeshFilter : Component
    {
        public Mesh mesh = new Mesh();
    }
    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }
    public class MeshRenderer : Renderer { }

    public class TerrainData : Object
    {
        public float wavingGrassAmount, wavingGrassSpeed, wavingGrassStrength;
        public int heightmapWidth = 33, heightmapHeight = 33;
        float[,] heights = new float[33, 33];
        public float[,] GetHeights(int x, int y, int w, int h)
        {
            float[,] r = new float[h, w];
            for (int i = 0; i < h; i++) for (int j = 0; j < w; j++) r[i, j] = heights[y + i, x + j];
            return r;
        }
        public void SetHeights(int x, int y, float[,] v)
        {
            for (int i = 0; i < v.GetLength(0); i++) for (int j = 0; j < v.GetLength(1); j++) heights[y + i, x + j] = v[i, j];
        }
    }
    public class Terrain : Behaviour
    {
        public TerrainData terrainData = new TerrainData();
        public float detailObjectDensity = 1;
    }

    public class WindZone : Component
    {
        public float windMain, windTurbulence;
    }

    public class ParticleSystem : Component
    {
        public int maxParticles = 1000;
        public bool isPlaying;
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class RectTransform : Component
    {
        /// <summary>
        /// In this stub RectTransform is a separate component next to the Transform, while in Unity
        /// it replaces the Transform.
        /// </summary>
        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
    }
}
