/*
 * Relays Animator events raised on this object to the BlackPage that owns the overlay.
 */
using UnityEngine;

public class BlackPageAnimatorHandler : MonoBehaviour
{

    public BlackPage BlackParent;

    public void OnShowAnimationEnd()
    {
        BlackParent.OnAnimationShowEnd();
    }
    public void OnHideAnimationEnd()
    {
        BlackParent.OnAnimationHideEnd();
    }
}
