/*
 * Displays one bin: its visibility, key sprite and required key count come from a BinData, and a
 * click on its Clickable_Ui is forwarded through a_OnClick with the bin's transform and OpenBin as
 * a callback. The listener decides whether the bin opens, and the open sound plays when it invokes
 * that callback. When CurrencyManager reports enough keys, the animator's "Full" trigger is set.
 */
using UnityEngine;
using UnityEngine.UI;
using static LantaLin.SpecialData.Sound;
using Dalsaza.Client.Sound;
public class Bin : MonoBehaviour
{
    [SerializeField] private GameObject obj;
    [SerializeField] private Text txtTargetValueKeys;
    [SerializeField] private Image imagKey;
    [SerializeField] private Clickable_Ui clickable_Ui;
    [SerializeField] private CurrencyManager.CurrencyName currencyName;
    [SerializeField] private Animator an;
    [SerializeField] private Sfx sfx_Open;
    private BinData binData;
    public event System.Action<BinData, Transform, System.Action> a_OnClick;
    private void OnEnable()
    {

    }

    private void OnDisable()
    {
        
    }

    void Start()
    {

    }

    public void LoadingBeforeStartMenu()
    {
        // Must be paired with LoadingBeforeEndMenu; each extra call adds another subscription, so
        // one click would raise a_OnClick more than once.
        clickable_Ui.a_onClick += OnClick;
    }

    public void LoadingBeforeEndMenu()
    {
        clickable_Ui.a_onClick -= OnClick;
    }


    public void OnClick()
    {
        if (a_OnClick != null)
        {
            a_OnClick(binData, transform, OpenBin);
        }
    }


    public void SetActive(bool _bool)
    {
        obj.SetActive(_bool);
    
    }


    public void SetInfo(BinData _binData)
    {
        if (_binData.infoBins.show)
        {
            SetActive(true);
        }
        else
        {
            SetActive(false);
        }

        SetImage(_binData);
        SetText(_binData);

        // Stored after the image and text are set, which read the argument instead, and before
        // CheckReciveGoalValue, which reads this field.
        binData = _binData;
        CheckReciveGoalValue();
    }

    
    public void SetText(BinData _binData)
    {
        // Example: a key requirement of 5 shows "/  5".
        txtTargetValueKeys.text = "/  " + _binData.infoBins.keys.count;
    }

    private void SetImage(BinData _binData)
    {
        imagKey.sprite = CurrencyManager.Instance.GetCurrency(_binData.infoBins.keys).sprite;
    }

    public void CheckReciveGoalValue()
    {
        if(CurrencyManager.Instance!=null)
        {
            if (CurrencyManager.Instance.CheckCount(binData.infoBins.keys))
            {
                ActiveAnFull();
            }
        }
    }


    public void ActiveAnFull()
    {
        an.SetTrigger("Full");
    }

    public void OpenBin()
    {
        PlaySoundOpen();
    }

    public void PlaySoundOpen()
    {
        SoundController.Instance.Play((int)sfx_Open);
    }
}
