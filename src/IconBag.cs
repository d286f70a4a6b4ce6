/*
 * Drives the bag icon's GameObject and Animator and exposes the transform that rewards fly toward.
 */
using UnityEngine;

public class IconBag : MonoBehaviour
{
    #region Fields

    [SerializeField]
    private GameObject obj;
    [SerializeField]
    private Animator an;
    [SerializeField]
    private Transform tr;

    [SerializeField]
    private Transform trTargetReward;

    #endregion Fields

    #region Methods

    public void LoadingBeforeStartGame()
    {
        DeActive();
    }

    public void LoadingBeforeEndGame()
    {
    }

    public void Active()
    {
        obj.SetActive(true);
        // Plays the Active state directly, whatever the DeActive parameter is set to.
        an.Play("Active");   
    }
    public void DeActive()
    {
        // Clears the DeActive flag set by AnDeActive and hides the object at once, without waiting
        // for any animation.
        an.SetBool("DeActive", false);
        obj.SetActive(false);
    }

    public Vector3 ReturnPos()
    {
        // World position of the reward target, not of this component's own object.
        return trTargetReward.position;
    }

    public Transform ReturnTransform()
    {
        return trTargetReward;
    }

    public void AnAddReward()
    {
        an.SetTrigger("AddItem");
    }
    public void AnDeActive()
    {
        an.SetBool("DeActive",true);
    }
    #endregion Methods
}
