// Unity engine stand-in: ParticleSystem. A property holder: it emits nothing, it keeps its timing.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public float startDelay { get; set; }
        public float duration { get; set; } = 5f;
    }
}
