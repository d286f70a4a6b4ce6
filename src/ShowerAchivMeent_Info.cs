/*
 * Runs an achievements panel that holds a fixed set of item views. SetInfo gives each item its
 * section by matching index, and the panel passes each item's claim-button tap on with that
 * section and the button's transform. All subscriptions are added on enable and removed on
 * disable, so taps on the exit button, backdrop and items reach the panel only while it is active.
 * IsReadyGetAchivment reports whether any item is showing its claim button.
 */
using System;
using UnityEngine;

public class ShowerAchivMeent_Info : MonoBehaviour
{
    [SerializeField] private ShowerAchivment_ItemAchivment[] itemAchivments;
    [SerializeField] private Clickable_Ui clickable_Ui_Exit;
    [SerializeField] private Clickable_Ui clickable_Ui_BlackPage;
    private AchivmentsData achivmentsData;
    public event Action<AchivmentsData.SectionAchivments, Transform> a_OnClickGetButtonInItem;
    private void OnEnable()
    {
        clickable_Ui_Exit.a_onClick += OnClickExit;
        // Tapping the dark backdrop closes the panel the same way the exit button does.
        clickable_Ui_BlackPage.a_onClick += OnClickExit;
        for (int i = itemAchivments.Length - 1; i >= 0; i--)
            itemAchivments[i].a_OnClickGetButton += OnClickGetButtonInItem;
    }
    private void OnDisable()
    {
        clickable_Ui_Exit.a_onClick -= OnClickExit;
        clickable_Ui_BlackPage.a_onClick -= OnClickExit;
        for (int i = itemAchivments.Length - 1; i >= 0; i--)
            itemAchivments[i].a_OnClickGetButton -= OnClickGetButtonInItem;
    }
    public void LoadingBeforeStartGame()
    {
        for (int i = itemAchivments.Length - 1; i >= 0; i--)
            itemAchivments[i].LoadingBeforeStartGame();
        // Every item is prepared before the panel is hidden, so the game starts with the panel
        // closed.
        SetActive(false);
    }
    public void LoadingBeforeEndGame()
    {
        for (int i = itemAchivments.Length - 1; i >= 0; i--)
            itemAchivments[i].LoadingBeforeEndGame();
    }
    public void SetActive(bool _bool)
    {
        this.gameObject.SetActive(_bool);
    }
    public void SetInfo(AchivmentsData _achivmentData)
    {
        achivmentsData = _achivmentData;
        // Item i gets section i, so sectionAchivments needs at least as many entries as there are
        // items; with three items, sections 0 to 2 are used.
        for (int i = 0; i < itemAchivments.Length; i++)
            itemAchivments[i].SetInfo(achivmentsData, achivmentsData.sectionAchivments[i]);
    }
    public bool IsReadyGetAchivment()
    {
        bool _bool = false;
        for (int i = itemAchivments.Length - 1; i >= 0; i--)
        {
            // The loop stops at the first item whose claim button is active; an empty item array
            // returns false.
            if (itemAchivments[i].IsActiveGetButton())
            {
                _bool = true;
                break;
            }
        }
        return _bool;
    }

    #region event function
    public void OnClickExit()
    {
        SetActive(false);
    }
    public void OnClickGetButtonInItem(AchivmentsData.SectionAchivments _sectionAchivment, Transform _trGetButton)
    {
        a_OnClickGetButtonInItem?.Invoke(_sectionAchivment, _trGetButton);
    }
    #endregion
}
