/*
 * Hides its own GameObject before play starts, and lets callers show or hide it on request.
 */
using UnityEngine;
using RTLTMPro;

public class ShowMagagePowerPuRobbotObvirex : MonoBehaviour
{
    public void LoadingBeforeStartGame()
    {
        SetActive(false);
    }

    public void LoadingBeforeEndGame()
    {

    }

    public void SetActive(bool _bool)
    {
        // Deactivating the GameObject also stops its children and their components from updating.
        gameObject.SetActive(_bool);
    }


}
