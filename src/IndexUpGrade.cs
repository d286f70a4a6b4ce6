/*
 * Shows a clamped upgrade index on two buttons and a text label. SetInformation sets the starting
 * index and the upper bound. Each button click raises its own event first, then moves the index by
 * one and clamps it to the range 0 to lengthArray - 1. LoadingBeforeStartMenu and
 * LoadingBeforeEndMenu attach and detach the button handlers, so they should be called in pairs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class IndexUpGrade : MonoBehaviour
{
    [SerializeField]
    Clickable_Ui bttn_add;
    [SerializeField]
    Clickable_Ui bttn_Low;

    [SerializeField]
    Text showIndex;


    /// <summary>
    /// Current value shown in the label; it is only changed by SetInformation and the two click
    /// handlers.
    /// </summary>
    int indexUpgrade;

    int lengthArray;

    /// <summary>
    /// Raised before the index changes, so listeners still see the old value.
    /// </summary>
    public event Action a_onClickLow;
    public event Action a_onClickAdd;


    public void LoadingBeforeStartMenu()
    {
        bttn_Low.a_onClick += OnClickLowButton;
        bttn_add.a_onClick += OnClickAddButton;
    }
    public void LoadingBeforeEndMenu()
    {
        bttn_Low.a_onClick -= OnClickLowButton;
        bttn_add.a_onClick -= OnClickAddButton;
    }

    public void SetInformation(int _index,int _lengthArray)
    {
        lengthArray = _lengthArray;
        indexUpgrade = _index;
        ShowIndex(indexUpgrade);
    }
    public void OnClickLowButton()
    {
        if(a_onClickLow != null)
        {
            a_onClickLow();
        }

        // Clamps at the lower end: an index of 0 goes to -1 and is reset to 0.
        indexUpgrade--;
        if(indexUpgrade < 0)
        {
            indexUpgrade = 0;
        }
        ShowIndex(indexUpgrade);
    }
    public void OnClickAddButton()
    {
        if(a_onClickAdd != null)
        {
            a_onClickAdd();
        }

        // Clamps at the upper end: with lengthArray 3, an index of 2 goes to 3 and is reset to 2.
        indexUpgrade++;
        if(indexUpgrade > lengthArray - 1)
        {
            indexUpgrade = lengthArray - 1;
        }
        ShowIndex(indexUpgrade);
    }
    public void ShowIndex(int _index)
    {
        showIndex.text = _index.ToString();
    }
}
