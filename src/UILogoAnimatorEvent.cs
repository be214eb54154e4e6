/*
 * Deactivates the animated object whenever a state using this behaviour exits.
 */
using UnityEngine;
using LuaInterface;

public class UILogoAnimatorEvent : StateMachineBehaviour
{

    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.gameObject.SetActive(false);
    }

}
