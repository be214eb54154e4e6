// Unity engine stand-in: Animator and the state machine behaviours an animator's states carry.
// Plain: the animator plays nothing; a state's behaviour is called by whoever plays the state.
namespace UnityEngine
{
    public class ScriptableObject : Object
    {
    }

    public class Animator : Behaviour
    {
    }

    public struct AnimatorStateInfo
    {
    }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }
}
