/*
 * Shows a gem indicator for a set time and then hides it, optionally setting an Animator's
 * DeActive flag, and exposes the reward target transform. Active is a coroutine and only runs when
 * started through StartCoroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class IconShowerGem : MonoBehaviour
{
    [SerializeField] private GameObject obj;
    [SerializeField] private Animator an;
    [SerializeField] Transform tr;
    [SerializeField] Transform trTargetReward;
    [SerializeField] float timeDeActive;

    public void LoadingBeforeStartGame()
    {
        DeActive();
    }
    public void LoadingBeforeEndGame()
    {

    }

    public IEnumerator Active()
    {
        obj.SetActive(true);
        // With timeDeActive at 1.5, the object stays visible for 1.5 seconds of scaled time before
        // DeActive hides it.
        yield return new WaitForSeconds(timeDeActive);
        DeActive();

    }

    public  void DeActive()
    {
        if(an != null)
            an.SetBool("DeActive" , false);

        obj.SetActive(false);
    }


    public Vector3 ReturnPos()
    {
        return trTargetReward.position;
    }
    public Transform ReturnTransform()
    {
        return trTargetReward;
    }

    public void AnAddReward()
    {

    }
    public void AnDeActive()
    {
        if(an != null)
            an.SetBool("DeActive" , true);
    }
}
