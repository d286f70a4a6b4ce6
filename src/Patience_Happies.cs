/*
 * Shows this component's game object before play starts; the end-of-play hook does nothing.
 */
using UnityEngine;

public class Patience_Happies : MonoBehaviour
{
    public void LoadingBeforeStartGame() => SetActive(true);
    public void LoadingBeforeEndGame() { }
    public void SetActive(bool _bool) => gameObject.SetActive(_bool);
}
