/*
 * Displays one upgrade entry: SetDataItem shows the level's picture, spawns its animated
 * characters, and shows either a price or stars. Clicks on the entry's own button and the index
 * control's add action both raise a_OnClickAddIndex with the data last passed to SetDataItem. The
 * index control's low action raises a_OnClickLowIndex. LoadingBeforeStartMenu wires these handlers
 * before use, and LoadingBeforeEndGame removes the same subscriptions.
 */
using UnityEngine;
using UnityEngine.UI;

public class Item_Upgrade : MonoBehaviour {
    #region Serializabble
    [SerializeField] private TypeItemUpgrade typeItemUpgrade;
    [SerializeField] private Clickable_Ui button;
    [SerializeField] private Dataset_LevelUp.DataUpGrade dataUpgradeCity;
    [SerializeField] private IndexUpGrade script_indexUpGrade;
    [SerializeField] private Image image;
    [SerializeField] private int index;
    [SerializeField] private Transform trParentSpain;
    [SerializeField] private Transform trParentDog;
    [Header("Coin")]
    [SerializeField] private GameObject objShowCoin;
    [SerializeField] private Text txt_ValueCoin;
    [SerializeField] private GameObject objStarsInCoin;
    #endregion
    #region Script
    private SpineController spineController;
    private SpineController spineControllerDog;
    #endregion
    #region Action
    public event System.Action a_OnClickLowIndex;
    public event System.Action<Dataset_LevelUp.DataUpGrade> a_OnClickAddIndex;
    #endregion


    private void OnEnable() {
    }
    private void OnDisable() {
    }
    /// <summary>
    /// Each call adds another subscription, so calling it twice without LoadingBeforeEndGame in
    /// between would make every click raise the events twice. The entry stays hidden until
    /// SetDataItem shows it.
    /// </summary>
    public void LoadingBeforeStartMenu() {
        script_indexUpGrade.LoadingBeforeStartMenu();
        button.a_onClick += OnClick;
        script_indexUpGrade.a_onClickAdd += OnClickAddIndexUpgrade;
        script_indexUpGrade.a_onClickLow += OnClickLowIndexUpgrade;
        SetActive(false);
    }

    public void LoadingBeforeEndGame() {
        script_indexUpGrade.a_onClickAdd -= OnClickAddIndexUpgrade;
        script_indexUpGrade.a_onClickLow -= OnClickLowIndexUpgrade;
        script_indexUpGrade.LoadingBeforeEndMenu();
        button.a_onClick -= OnClick;
    }

    /// <summary>
    /// Sends dataUpgradeCity as stored by the latest SetDataItem, so the listener knows which
    /// upgrade set was clicked.
    /// </summary>
    public void OnClick() {
        if (a_OnClickAddIndex != null)
            a_OnClickAddIndex(dataUpgradeCity);
    }
    public void SetActive(bool _bool) {
        gameObject.SetActive(_bool);
    }

    /// <summary>
    /// _index picks the Infos entry whose sprite, characters and price are shown, while
    /// _lengthArray only goes to the index control.
    /// </summary>
    public void SetDataItem(Dataset_LevelUp.DataUpGrade _dataUpgrade, int _index, int _lengthArray) {
        SetActive(true);
        image.sprite = _dataUpgrade.Infos[_index].sprite;
        dataUpgradeCity = _dataUpgrade;
        script_indexUpGrade.SetInformation(_index, _lengthArray);
        if (_dataUpgrade.Infos[_index].spine != null) {
            InitSpain(_dataUpgrade.Infos[_index].spine, _dataUpgrade.Infos[_index].spine_Dog);
        }
        SetCoin(_dataUpgrade, _index);
    }

    #region Spain

    /// <summary>
    /// Holds every character this entry spawned, so the next InitSpain can destroy them before
    /// creating new ones. This keeps at most one main character and one dog under the parents.
    /// </summary>
    private System.Collections.Generic.List<GameObject> objMakes = new System.Collections.Generic.List<GameObject>();
    public void InitSpain(SpineController _spineController, SpineController _spineControllerDog) {
        if (objMakes.Count > 0) {
            do {
                GameObject _objDelete = objMakes[0];
                objMakes.RemoveAt(0);
                Destroy(_objDelete);
            } while (objMakes.Count > 0);
        }
        spineController = Instantiate(_spineController, trParentSpain);
        objMakes.Add(spineController.gameObject);
        spineController.ZeroLocalPos();
        spineController.UnitScale();
        // The dog is optional; without one, only the main character is spawned.
        if (_spineControllerDog != null) {
            spineControllerDog = Instantiate(_spineControllerDog, trParentDog);
            objMakes.Add(spineControllerDog.gameObject);
            spineControllerDog.ZeroLocalPos();
            spineControllerDog.UnitScale();
        }
    }
    #endregion

    #region ForScript ChooseUpGrade

    public void OnClickLowIndexUpgrade() {
        if (a_OnClickLowIndex != null)
            a_OnClickLowIndex();
    }
    public void OnClickAddIndexUpgrade() {
        if (a_OnClickAddIndex != null)
            a_OnClickAddIndex(dataUpgradeCity);
    }

    #endregion


    public void SetCoin(Dataset_LevelUp.DataUpGrade _dataUpgrade, int _index) {
        // The last entry has no further upgrade to buy, so stars replace the price. With four
        // Infos, index 3 shows stars, while index 2 shows Infos[2].currencies[0].count.
        if (_index >= _dataUpgrade.Infos.Length - 1) {
            SetActiveStarsInCoin(true);
            SetActiveObjCoins(false);
        } else {
            SetActiveStarsInCoin(false);
            SetActiveObjCoins(true);
            SetTextCoin(_dataUpgrade.Infos[_index].currencies[0].count.ToString());
        }
    }

    public void SetActiveObjCoins(bool _bool) {
        objShowCoin.SetActive(_bool);
    }
    public void SetTextCoin(string _text) {
        txt_ValueCoin.text = _text;
    }
    public void SetActiveStarsInCoin(bool _bool) {
        objStarsInCoin.SetActive(_bool);
    }
}
