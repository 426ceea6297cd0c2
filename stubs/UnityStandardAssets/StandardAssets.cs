// Stand-in for Unity's Standard Assets: the scripts' namespaces and the fields they set; no behaviour.
namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager { }
}

namespace UnityStandardAssets.Utility
{
    public class SmoothFollow : UnityEngine.MonoBehaviour { }
}

namespace UnityStandardAssets.Effects
{
    public class ExplosionPhysicsForce : UnityEngine.MonoBehaviour
    {
        public float explosionForce = 4;
    }
}

namespace UnityStandardAssets.Water
{
    public class Water : UnityEngine.MonoBehaviour
    {
        public enum WaterMode { Simple, Reflective, Refractive }
        public WaterMode waterMode = WaterMode.Refractive;
    }
}
