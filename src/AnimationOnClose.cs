/*
 * Relays animation callbacks named start, middle and close to an optional UIController; the close
 * callback notifies the controller first and then deactivates an assigned GameObject.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DG.Tweening.Plugins.Options;

public class AnimationOnClose : MonoBehaviour {

    /// <summary>
    /// This public field hides the inherited gameObject property, so inside this class gameObject
    /// means the Inspector-assigned object, not the one hosting the component.
    /// </summary>
    public GameObject gameObject;
    public UIController uiController;

	public void OnAnimationClose()
	{
	    if (uiController != null)
	    {
            uiController.OnAnimationClose();
	    }

        if (gameObject != null)
        {
            gameObject.SetActive(false);
        }
	}

    public void OnAnimationMiddle()
    {
        if (uiController != null)
        {
            uiController.OnAnimationMiddle();
        }
    }

    public void OnAnimationStart()
    {
        if (uiController != null)
        {
            uiController.OnAnimationStart();
        }
    }
}
