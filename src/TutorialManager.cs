using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class TutorialManager : MonoBehaviour
{
    private static TutorialManager _refrence;

    [SerializeField] private PersonInTutorialManager personsInTutorialManager;
    [SerializeField] private TutorialHandManager tutorialHandManager;
    [SerializeField] private List<ManagerTutorialController> managerTutorialControllers = new List<ManagerTutorialController>();

    public TutorialController.Dialog[] dialogs;
    public List<TutorialController> tutorialControllers;

    private int indexTutorialController;
    private int indexDialog;
    private Unit _activeDefultUnit;


    public static TutorialManager Instance
    {
        get
        {
            if (_refrence == null)
            {
                _refrence = FindObjectOfType<TutorialManager>();
            }

            return _refrence;
        }
    }

    private int indexTutorial
    {
        get { return PlayerPrefs.GetInt("IndexTutorial", 0); }
        set { PlayerPrefs.SetInt("IndexTutorial", value); }
    }

    public bool IsCheckTutorial
    {
        get { return PlayerPrefs.GetInt("IsCheckTutorial") == 1; }
        set
        {
            if (value)
            {
                PlayerPrefs.SetInt("IsCheckTutorial", 1);
            }
            else
            {
                PlayerPrefs.SetInt("IsCheckTutorial", 0);
            }
        }
    }

    private void Awake()
    {
        _refrence = this;
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void LoadingBeforeStartGame()
    {
        personsInTutorialManager.LoadingBeforeStartGame();
        tutorialHandManager.LoadingBeforeStartGame();
    }

    public void LoadingBeforeEndGame()
    {
        personsInTutorialManager.LoadingBeforeEndGame();
        tutorialHandManager.LoadingBeforeEndGame();
    }

    public void CheckFirstStartGame(System.Action<bool> _a_IsActiveTutorial)
    {
        if (indexTutorial == 0 ||indexTutorial<10)
        {
            IsCheckTutorial = true;
            CheckShowTutorialController();
            _a_IsActiveTutorial(true);
        }
        else
        {
            _a_IsActiveTutorial(false);
        }
    }


    public void Show(List<TutorialController> _tutorialControllers, System.Action _a_OnClickOk)
    {
        tutorialControllers = _tutorialControllers;
        indexDialog = 0;

        indexTutorialController = 0;

        dialogs = tutorialControllers[indexTutorialController].dialogs;

        ShowTutorialController(_a_OnClickOk);
    }


    public void ShowTutorialController(System.Action _a_OnClickOk)
    {
        tutorialControllers[indexTutorialController].Show();
        if (tutorialControllers[indexTutorialController].dialogs.Length > 0)
        {
            ShowPersonManager(_a_OnClickOk);
        }
        CheckShowHand(tutorialControllers[indexTutorialController]);
    }


    public void OnClickOk()
    {
        if (IsExistDialog())
        {
            indexDialog++;
            ShowTutorialController(OnClickOk);
        }
        else
        {
            if (IsExistTutorialControllers())
            {
                indexTutorialController++;
                dialogs = tutorialControllers[indexTutorialController].dialogs;
                CheckIndexTutorialIsZero();
                indexDialog = 0;
                ShowTutorialController(OnClickOk);
            }
            else
            {
                indexTutorial++;
                CheckShowTutorialController();
            }
        }
    }

    public void OnClickOkWhenindexIsZero()
    {
        tutorialControllers[indexTutorialController].AddListOffObject(_activeDefultUnit.ReturnPatience().ReturnObj());
        _activeDefultUnit.ReturnPatience().SetStopPatience(true);
        _activeDefultUnit.SetEnableColliderPoints(false);
    }


    public bool IsExistTutorialControllers()
    {
        if (tutorialControllers != null && tutorialControllers.Count > 0)
        {
            if (indexTutorialController >= tutorialControllers.Count - 1)
            {
                return false;
            }

            return true;
        }

        return false;
    }

    public bool IsExistDialog()
    {
        if (dialogs != null && dialogs.Length > 0)
        {
            if (indexDialog >= dialogs.Length - 1)
            {
                return false;
            }

            return true;
        }

        return false;
    }

    public TutorialController.Dialog GetDialog()
    {
        return tutorialControllers[indexTutorialController].dialogs[indexDialog];
    }

    /// <summary>
    /// انجام عملیاتی مربوط به بیلاگ و تظوریال کنترلر 
    /// تمامی مراحل آخر تظوریال کنترلر قبل از عبور از ایندکس تظوریال باید انجام بشوند
    /// </summary>
    public void CheckIndexTutorialIsZero()
    {
        if (indexTutorial == 0 && indexTutorial == 0 && indexTutorialController == 2)
        {
            tutorialControllers[indexTutorialController].AddListOnClickable(_activeDefultUnit.ReturnPointManager()
                .ReturnPointDriver().ReturnClickable());
            tutorialControllers[indexTutorialController].AddObjHand(
                _activeDefultUnit.ReturnPointManager().ReturnPointDriver().gameObject, false);
        }
    }


    public void ShowPersonManager(System.Action _a_OnClickOk)
    {
    }

    /// <summary>
    /// فعال کردن بازیکن پیشفرض
    /// </summary>
    /// <param name="_unit"></param>
    /// <param name="_bool"></param>
    public void ActiveDefultUnit(Unit _unit, bool _bool)
    {
        _activeDefultUnit = _unit;
        IsCheckTutorial = _bool;
        OnClickOk();
        if (indexTutorial == 0)
        {
            OnClickOkWhenindexIsZero();
        }
    }


    /// <summary>
    /// بازگردانی ایندکس تظوریال
    /// </summary>
    /// <returns></returns>
    public int ReturnIndexTutorial()
    {
        return indexTutorial;
    }
    
    /// <summary>
    /// بازگردانی صحت استفاده یا عدم استفاده از تظوریال
    /// </summary>
    /// <returns></returns>
    public bool ReturnIsCheckTutorial()
    {
        return IsCheckTutorial;
    }

    /// <summary>
    /// افزودن لیست تظوریال کنترلر ها از ماموریت ها
    /// این تابع بجهت افزودن ماموریت به لیست عملگر های تظوریال انجام میشود
    /// این مهم به جهت بازدید صحت اینکه این ماموریت ها نیاز به نشان دادن تظوریال دارند
    /// در حین بارگزاری بازی استفاده میشوند
    /// </summary>
    /// <param name="_managerTutorialController"></param>
    public void AddListTutorialControllers(ManagerTutorialController _managerTutorialController)
    {
        if (!managerTutorialControllers.Contains(_managerTutorialController))
        {
            managerTutorialControllers.Add(_managerTutorialController);
        }
    }

    /// <summary>
    /// حذف از لیست تظوریال کنترلر های ماموریت ها
    /// این تابع بجهت حذف ماموریت به لیست عملگر های تظوریال انجام میشود
    /// این مهم بعد از اتمام ماموریت ها انجام میشود که در تابع ماموریت در در اتمام ماموریت استفاده میشود
    /// </summary>
    /// <param name="_managerTutorialController"></param>
    public void RemoveListTutorialControllers(ManagerTutorialController _managerTutorialController)
    {
        if (managerTutorialControllers.Contains(_managerTutorialController))
        {
            managerTutorialControllers.Remove(_managerTutorialController);
        }
    }



    /// <summary>
    /// این تابع منیجر کنترلرهای ماموریت را اجرا میکنند
    /// که در اینجا مجدد بازدید میشود که اینکه کدام کنترلر باید نمایش داده شوند و همچنین تمام متغیر های مورد نیاز
    /// دوباره مقداردهی میشود که اینکار به علت این است که منیجر تظوریال استاتیک میباشدو تمزیزکاری نمیشود
    /// لذا این تابع مجدد اجرا محیشود و متغیر های قبلی را در صورتی که دارایی خوبی نبودند را ریست میکند و مجدد بازدید میکند
    /// </summary>
    public void CheckShowTutorialController()
    {
        for (int i = managerTutorialControllers.Count - 1; i >= 0; i--)
        {
            managerTutorialControllers[i].CheckShow();
        }
    }

    /// <summary>
    /// فعال کسردن دست تظوریال
    /// </summary>
    /// <param name="_tutorialController"></param>
    public void CheckShowHand(TutorialController _tutorialController)
    {
        if (_tutorialController.objPosHand != null)
        {
            if (_tutorialController.isUiObjHand)
                SetActiveHand(true, _tutorialController.objPosHand.transform,
                    _tutorialController.objPosHand.transform.position,
                    true, _tutorialController.sideHand);
            else
                SetActiveHand(true, _tutorialController.objPosHand.transform,
                    _tutorialController.objPosHand.transform.position,
                    false, _tutorialController.sideHand);
        }
        else
        {
            SetActiveHand(false, null, Vector3.zero, false, _tutorialController.sideHand);
        }
    }

    public void SetActiveHand(bool _bool, Transform _tr, Vector3 _pos, bool _isUi, TutorialHandManager.SideHand _sideHand)
    {
        tutorialHandManager.SetActiveHand(_bool, _tr, _pos, _isUi,_sideHand);
    }
}
