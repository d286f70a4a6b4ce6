/*
 * Shows a section entry's stars and a wing. Stars are shown by count, and a count at or above the
 * number of stars also shows the wing.
 */
using UnityEngine;

public class Menu_SectionLevel_Star : MonoBehaviour {

    #region unityobj
    [SerializeField]
    private GameObject objWing;
    [SerializeField]
    private GameObject[] objStars;
    #endregion


    public void LoadingBeforeStartGame() {

    }


    public void LoadingBeforeEndGame() {

    }

    /// <summary>
    /// ให้ แสดง ตามจำนวน index
    /// </summary>
    public void SetActiveStars(int _index) {
        DeActiveAllStars();        
        // With 3 stars, an index of 5 turns the wing on and is capped at 3, so all 3 stars show.
        // An index of 2 turns the wing off and shows stars 0 and 1. An index of 0 or less shows no
        // stars.
        if (_index >= objStars.Length) {
            SetActiveWing(true);           
            _index = objStars.Length;
        }
        else {
            SetActiveWing(false);
        }
        for (int i = 0; i < _index; i++) {
            objStars[i].SetActive(true);
        }
    }

    public void DeActiveAllStars() {
        for (int i = objStars.Length - 1; i >= 0; i--) {
            objStars[i].SetActive(false);
        }
    }
    /// <summary>
    /// แสดงปีก
    /// </summary>
    public void SetActiveWing(bool _bool) {
        objWing.SetActive(_bool);
    }
}
