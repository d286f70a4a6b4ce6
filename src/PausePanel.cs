/*
 * Shows the in-game pause panel and turns its button clicks into events. The back-to-menu button
 * raises a_onClickButtonBackToMenu with false. The continue button and the black background both
 * raise a_onClickButtonContinue. Handlers on the three Clickable_Ui buttons are added on enable
 * and removed on disable, so clicks reach listeners only while the panel is active. Showing the
 * panel with SetActive(true) also updates whether the restart object is visible, based on tutorial
 * progress.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

/*
    کلاس پنل توقف بازی هنگامی که بازی توسط کاربر متوقق میشود
*/
public class PausePanel : MonoBehaviour
{
    public event Action<bool> a_onClickButtonBackToMenu;
    public event Action a_onClickButtonContinue;

    /***** Filde *****/
    [SerializeField] private Clickable_Ui buttonBackToMenu = null;
    [SerializeField] private Clickable_Ui buttonContinue = null;
    [SerializeField] private Clickable_Ui buttonBlackPage = null;
    [SerializeField] private GameObject objRestart;
    [SerializeField] private Text txtIndexLevel;



    void OnEnable()
    {
        buttonBackToMenu.a_onClick += OnClickButtonBackToMenu;
        buttonContinue.a_onClick += OnClickButtonContinue;
        // Clicking the dark background behaves the same as the continue button.
        buttonBlackPage.a_onClick += OnClickButtonContinue;
    }

    void OnDisable()
    {
        buttonBackToMenu.a_onClick -= OnClickButtonBackToMenu;
        buttonContinue.a_onClick -= OnClickButtonContinue;
        buttonBlackPage.a_onClick -= OnClickButtonContinue;
    }

    /***** ِBase Function *****/
    public void LoadingBeforeStartGame()
    {
        SetActive(false);
    }

    public void LoadingBeforeEndGame()
    {
    }
    #region Base function

    public void SetActive(bool _bool)
    {
        // The panel is activated first, then objRestart is updated, and only when the panel is
        // being shown.
        gameObject.SetActive(_bool);
        if (_bool == true)
        {
            SetObjectRestart();
        }
    }
    #endregion

    #region Function

    public void OnClickButtonBackToMenu()
    {
        a_onClickButtonBackToMenu?.Invoke(false);
    }

    public void OnClickButtonContinue()
    {
        a_onClickButtonContinue?.Invoke();
    }

    public void SetObjectRestart()
    {
        // Restart stays hidden while the tutorial index is 19 or lower, so 19 hides it and 20
        // shows it.
        if (TutorialManager_Test.Instance.indexTutorial <= 19)
        {
            objRestart.SetActive(false);
        }
        else
        {
            objRestart.SetActive(true);
        }

    }

    public void SetTextNumberLevel(int _indexSectionLevels, int _IndexLevel)
    {
        // Both indices are zero-based and are displayed one-based, so section 0 and level 2 appear
        // as "1-3".
        int indexLevel = _IndexLevel + 1;
        int index_Section = _indexSectionLevels + 1;
        txtIndexLevel.text = index_Section.ToString() + "-" + indexLevel.ToString();
    }

    #endregion

}
