/*
 * Shows the end-of-level screen, with the reward panel on success or the retry panel on failure,
 * and turns button clicks into events for the game flow. Handlers are attached in OnEnable and
 * removed in OnDisable, so clicks are forwarded only while the panel is shown. Retry and the black
 * page both raise a_OnClickButtonRetry. Back-to-menu, continue and video all end in
 * a_OnClickButtonContinue(true).
 */
using UnityEngine;

public class EndPanel : MonoBehaviour {
    [SerializeField] PanelRetry_EndPanel panelRetry;
    [SerializeField] PanelSucceeded_EndPanel panelSucceeded;
    [SerializeField] Clickable_Ui buttonRetry;
    [SerializeField] Clickable_Ui buttonBackMenu;
    [SerializeField] Clickable_Ui buttonCountinue;
    [SerializeField] Clickable_Ui buttonBlackPage;
    [SerializeField] Clickable_Ui buttonVedio;
    public event System.Action a_OnClickVedio;
    public event System.Action a_OnClickUpgradeButton;
    public event System.Action a_OnClickButtonRetry;
    public event System.Action<bool> a_OnClickButtonContinue;

    private void OnEnable () {
        buttonRetry.a_onClick += OnClickButtonRetry;
        // Continue shares the back-menu handler, so the two buttons cannot be told apart by
        // listeners.
        buttonCountinue.a_onClick += OnClickButtonBackMenu;
        buttonBackMenu.a_onClick += OnClickButtonBackMenu;
        buttonBlackPage.a_onClick += OnClickButtonRetry;
        // The upgrade click comes from the retry sub-panel and is passed on unchanged as
        // a_OnClickUpgradeButton.
        panelRetry.a_OnclickUpgradeButton += OnClickUpgradePanel;
        buttonVedio.a_onClick += OnClickVideo;
    }

    private void OnDisable () {
        buttonVedio.a_onClick -= OnClickVideo;
        buttonRetry.a_onClick -= OnClickButtonRetry;
        buttonBackMenu.a_onClick -= OnClickButtonBackMenu;
        buttonBlackPage.a_onClick -= OnClickButtonRetry;
        buttonCountinue.a_onClick -= OnClickButtonBackMenu;
        panelRetry.a_OnclickUpgradeButton -= OnClickUpgradePanel;
    }
    public void LoadingBeforeStartGame () {
        panelSucceeded.LoadingBeforeStartGame ();
        panelRetry.LoadingBeforeStartGame ();
        // The panel starts hidden, and only EndGame shows it.
        SetActive (false);
    }
     /// <summary>
     /// The retry panel receives the level data here, ahead of any EndGame that fills it with goal
     /// values.
     /// </summary>
     public void LoadingBeforeAddLevel (MetaLevels.SectionLevels.Level _level) {
        panelRetry.LoadingAfterLoadLevel (_level);
    }
    public void LoadingBeforeEndGame () {
        panelSucceeded.LoadingBeforeEndGame ();
        panelRetry.LoadingBeforeEndGame ();
    }

    public void OnDestroy () {

    }
    public void SetActive (bool _bool) {
        gameObject.SetActive (_bool);
    }

    public void EndGame (MetaLevels.SectionLevels _sectionLevel, Dataset_Level.Goal _goalLevel, bool _succeeded, int _nowValueGoal, int _valueCoin, int _indexLevel) {
        print ("IndexLevel==" + _indexLevel);
        SetActive (true);
        // Each call activates exactly one sub-panel. Success passes the section and the coin
        // reward, while failure passes the goal and the value reached toward it.
        if (_succeeded) {
            panelSucceeded.SetInfoReward (_sectionLevel, MetaLevels.Instance, _valueCoin, _indexLevel);
            panelSucceeded.SetActive (true);
        } else {
            // _succeeded is always false on this branch.
            panelRetry.SetInformation (_goalLevel, _succeeded, _nowValueGoal, _valueCoin, _indexLevel, MetaLevels.Instance);
            panelRetry.SetActive (true);
        }

    }
    public void OnClickUpgradePanel () {
        if (a_OnClickUpgradeButton != null) {
            a_OnClickUpgradeButton ();
        }
    }
    public void OnClickButtonRetry () {
        if (a_OnClickButtonRetry != null) {
            a_OnClickButtonRetry ();
        }
    }
    public void OnClickButtonBackMenu () {
        if (a_OnClickButtonContinue != null) {
            a_OnClickButtonContinue (true);
        }
    }
    public void OnClickVideo()
    {
         if (a_OnClickVedio != null) {
            a_OnClickVedio ();
        }
        // Listeners get two events in order: first the video event, then continue with true.
        OnClickButtonBackMenu();
    }
}
