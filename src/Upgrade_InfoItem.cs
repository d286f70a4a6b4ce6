/*
 * Upgrade detail popup. SetInformation fills the price, image, title, description and buy button
 * from one level of a DataUpGrade, spawns that level's optional spine previews, and shows the
 * panel. The child views receive their own lifecycle calls from here. Spawned spines are collected
 * in a list and destroyed when the panel is disabled.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using static LantaLin.SpecialData.Sound;
using Dalsaza.Client.Sound;

public class Upgrade_InfoItem : MonoBehaviour
{
    [SerializeField]
    private GameObject obj;
    [SerializeField]
    private UpGrade_InfoItem_Coin coin;
    [SerializeField]
    private Upgrade_InfoItem_Price price;
    [SerializeField]
    private Upgrade_InfoItem_Image image;
    [SerializeField]
    private RectTransform trImage;
    [SerializeField]
    private Clickable_Ui clickExit;
    [SerializeField]
    private Text txtTitle;
    [SerializeField]
    private Text ImprovedItemDescription;

    [SerializeField]
    private Transform trParentSpineController;
    [SerializeField]
    private Transform trParentSpineController_Dog;
    /// <summary>
    /// Image placement when a spine preview is shown. The "Exit" fields match the case where
    /// Infos[index].spine is not null.
    /// </summary>
    [SerializeField]
    private Vector3 posImageInExitSpine;
    [SerializeField]
    private Vector3 scaleImageInExitSpine;
    /// <summary>
    /// Image placement when the level has no spine preview.
    /// </summary>
    [SerializeField]
    private Vector3 posImageInDoNotExitSpine;
    [SerializeField]
    private Vector3 scaleImageInDoNotExitSpine;

    public SpineController spineController;
    public SpineController spineControllerDog;

    /// <summary>
    /// Every spine spawned by SetInformation is tracked here so that OnDisable can destroy it.
    /// </summary>
    public List<SpineController> spineControllers = new List<SpineController>();
    [Header("Sound")]
    public Sfx upgrade;

    private bool buy;

    private void OnEnable()
    {

    }

    private void OnDisable()
    {
        // The loop runs backwards so that RemoveAt does not shift the items still left to visit.
        for(int i = spineControllers.Count-1; i>=0; i--)
        {
            Destroy(spineControllers[i].gameObject);
            spineControllers.RemoveAt(i);
        }
    }
 
    public void LoadingBeforeStartGame()
    {
        coin.LoadingBeforeStartGame();
        price.LoadingBeforeStartGame();
        // This subscription is paired with the removal in LoadingBeforeEndGame. Calling start
        // twice without end would run OnClickExit twice per click.
        clickExit.a_onClick += OnClickExit;
        // The panel starts hidden until SetInformation shows it.
        SetActive(false);
    }
    public void LoadingBeforeEndGame()
    {
        clickExit.a_onClick -= OnClickExit;
        coin.LoadingBeforeEndGame();
        price.LoadingBeforeEndGame();
    }
 

    public void SetActive(bool _bool)
    {
        obj.SetActive(_bool);
    }

    /// <summary>
    /// _index selects the level within _dataItem.Infos and must be in range for it. The price and
    /// coin views also treat the last index as the maximum level.
    /// </summary>
    public void SetInformation(Dataset_LevelUp.DataUpGrade _dataItem, int _index, System.Action _a_ClickBuy)
    {
        SetInfoPrice(_dataItem, _index);
        SetInfoImage(_dataItem, _index);
        SetTitle(_dataItem, _index);
        SetInfoCoin(_dataItem, _index, _a_ClickBuy);
        SetTextImprovedItemDescription(_dataItem.ImprovedItemDescription);
        //================================================ move spin
        if (_dataItem.Infos[_index].spine != null)
        {
            // The dog spine is created only when the main spine exists. A level with spine_Dog but
            // no spine shows neither.
            spineController = Instantiate(_dataItem.Infos[_index].spine, trParentSpineController);
            if(_dataItem.Infos[_index].spine_Dog != null)
            {
                spineControllerDog = Instantiate(_dataItem.Infos[_index].spine_Dog, trParentSpineController_Dog);
                spineControllers.Add(spineControllerDog);
                spineControllerDog.ZeroLocalPos();
            }
            
            spineControllers.Add(spineController);
            spineController.ZeroLocalPos();
            // The image is moved and resized with sizeDelta to make room for the spine. Without a
            // spine, the other stored placement is used.
            trImage.localPosition = posImageInExitSpine;
            trImage.sizeDelta = scaleImageInExitSpine;
        }
        else
        {
            trImage.localPosition = posImageInDoNotExitSpine;
            trImage.sizeDelta = scaleImageInDoNotExitSpine;
        }
        //================================================ end
        SetActive(true);
    }

    public void SetInfoCoin(Dataset_LevelUp.DataUpGrade _dataUpGrade, int _index,  System.Action _a_ClickBuy)
    {
        // The buy callback is wrapped so that the upgrade sound plays before the caller's action
        // runs.
        coin.SetInfo(_dataUpGrade, _index, () =>
        {
            Dalsaza.Client.Sound.SoundController.Instance.Play((int)upgrade);
            _a_ClickBuy?.Invoke();
        });
    }
    public void SetInfoPrice(Dataset_LevelUp.DataUpGrade _dataUpGrade ,int _index)
    {
        price.SetInfo(_dataUpGrade, _index);
    }
    public void SetInfoImage(Dataset_LevelUp.DataUpGrade _dataItem,int _index)
    {
        image.SetInfo(_dataItem, _index);
    }

    public void OnClickExit()
    {
        // Spawned spines are destroyed only when the panel's GameObject is disabled, through
        // OnDisable.
        SetActive(false);
    }
    public void SetTitle(Dataset_LevelUp.DataUpGrade _dataItem, int _index)
    {
        txtTitle.text = _dataItem.titleItemUpgrade;
    }
    public void SetTextImprovedItemDescription(string _description)
    {
        ImprovedItemDescription.text = _description;
    }
}
