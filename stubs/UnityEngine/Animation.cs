// Unity engine stand-in: Animator and the state machine behaviours an animator's states carry.
// Plain: the animator plays nothing; a state's behaviour is called by whoever plays the state.
namespace UnityEngine
{
    public class ScriptableObject : Object
    {
    }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
    }

    public class RuntimeAnimatorController : Object
    {
    }

    public struct Keyframe
    {
        public float time;
    }

    /// <summary>A curve by its keys; the stand-in keeps them in the order given.</summary>
    public class AnimationCurve
    {
        public Keyframe[] keys;

        public int length { get { return keys.Length; } }

        public Keyframe this[int index] { get { return keys[index]; } }
    }

    public struct AnimatorStateInfo
    {
    }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }
}
