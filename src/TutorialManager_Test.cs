using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// تظوریال منیجر
/// تاگ تظوریال کنترلر به ماموریت ها میدهیم تا ماموریت ها به این تاگ ها دسترسی داشته باشند
/// لذا ماموریت ها تاگ تظوریال کنترلر های خود را به این تابع ارسال میکنند
/// و بر اساس لیست تاگ های تظوریال منیجر بازدید می شوند که کدام به دستور ایندکس تظوریال است
/// در تابع فعال کسردن تظوریال صحت اینکه باید به کجا بروم و کدامیک را نمایش دهیم بازدید میشود
/// همچنین در این مورد تظوریال چک میشود و شماره ایندکس تظوریال حال حاظر چک میشود
/// تظوریال های منیجر بجهت شماره دهی های ثابت استفاده میشود
/// در هر اسکریپت یک متغیر افقی را قرار دهید که به منیجر تظوریال فرستاده شود و منیجر تظوریال شروع به نمایش پیام خود میکند
/// در ویرایش های بعدی استفاده از تابع نمایشی اسفاده خواهد شد
/// </summary>
public class TutorialManager_Test : MonoBehaviour
{
    private static TutorialManager_Test _refrence;

    public int customIndexTutorial;
    public bool activeCustomIndexTutorial;

    public int[] indexsTutorialCheckStartGame;

    [Header("person")] public PersonInTutorialManager personInTutorialManager;
    public TutorialHandManager tutorialHandManager;
    public Tutorial tutorial;
    public List<Tutorial> tutorials;
    [Header("ManagerTutorialController")]
    public List<ManagerTutorialController> managerTutorialControllers;
    public bool checkTutorial;
    [Header("DefultUnit")]
    public Unit defultUnit;
    [Header("Black Page")]
    public ManagerBlackPage_Tutorial managerBlackPage_Tutorial;


    //نهایی شدن تظوریال بدون در نظر گرفتن ایندکس بخش های تظوریال
    public bool finishContinuousTutorial;

    bool changedIndexTutorial;
    int indexTutorialBeChanged;
    public static TutorialManager_Test Instance
    {
        get
        {
            if (_refrence == null)
            {
                _refrence = FindObjectOfType<TutorialManager_Test>();
            }

            return _refrence;
        }
    }

    /// <summary>
    /// ایندکس تظوریال
    /// </summary>
    public int indexTutorial
    {
        get { return PlayerPrefs.GetInt("indexTutorial", 0); }
        set { PlayerPrefs.SetInt("indexTutorial", value); }
    }

    private int indexRunFinishContinuousTutorial
    {
        get { return PlayerPrefs.GetInt("indexRunFinishContinuousTutorial", 0); }
        set { PlayerPrefs.SetInt("indexRunFinishContinuousTutorial", value); }
    }



    // Use this for initialization
    void Awake()
    {
        _refrence = this;

        MainManager.Instance.SetMoodGame(MainManager.MoodGame.normalGame);
        if (indexTutorial < 0)
        {
            indexTutorial = 0;
        }
    }


    void FixedUpdate()
    {
    }

    /// <summary>
    /// بجهث تست تظوریال ایندکس مشخص شده ای اجرا میشود
    /// نباید کامیت شود
    /// </summary>
    private void OnEnable()
    {
        if (activeCustomIndexTutorial)
        {
            indexTutorial = customIndexTutorial;
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void LoadingBeforeStartGame()
    {
        personInTutorialManager.LoadingBeforeStartGame();
        tutorialHandManager.LoadingBeforeStartGame();
        managerBlackPage_Tutorial.LoadingBeforeStartGame();
    }

    public void LoadingBeforeEndGame()
    {
        personInTutorialManager.LoadingBeforeEndGame();
        tutorialHandManager.LoadingBeforeEndGame();
        managerBlackPage_Tutorial.LoadingBeforeEndGame();
    }

    public void CheckFirstStartGame(Action<bool> _a_IsActiveTutorial)
    {
        CheckActiveCheckTutorial();
        if (indexTutorial == 0)
        {
            DoCheckManagerTutorialController();
            _a_IsActiveTutorial(true);
        }
        else
        {
            _a_IsActiveTutorial(false);
        }

        CheckShowTutorialController();
    }

    public void CheckActiveCheckTutorial()
    {
        for (int i = indexsTutorialCheckStartGame.Length - 1; i >= 0; i--)
        {
            if (indexTutorial == indexsTutorialCheckStartGame[i])
            {
                 checkTutorial = true;
                return;
            }
            checkTutorial = false;
        }
    }

    /// <summary>
    /// این تابع تظوریال مبتنی بر بخش بازی را فعال می کند
    /// </summary>
    /// <param name="_managerTutorialController">تظوریال باکسی که باعث نمایش تظوریال میشود</param>
    public void Show(ManagerTutorialController _managerTutorialController, bool _changeMoodGame = true)
    {
        if (Core.Instance.checkTutorial)
        {
            changedIndexTutorial = false;
            Core.Instance.CheckFullEnergyForTutorial();
            tutorials[indexTutorial].Active(_managerTutorialController, _managerTutorialController.tutorialControllers,
                _changeMoodGame);
            if (_changeMoodGame)
            {
                MainManager.Instance.SetMoodGame(MainManager.MoodGame.Tutorial);
            }
        }
    }

    public void Show(ManagerTutorialController _managerTutorialController , int _indexTutorial,bool _changeMoodGame = true)
    {
        if (Core.Instance.checkTutorial)
        {
            changedIndexTutorial = true;
            indexTutorialBeChanged = _indexTutorial;
            Core.Instance.CheckFullEnergyForTutorial();
            tutorials[indexTutorialBeChanged].Active(_managerTutorialController, 
                _managerTutorialController.tutorialControllers, _changeMoodGame);
           
            if (_changeMoodGame)
            {
                MainManager.Instance.SetMoodGame(MainManager.MoodGame.Tutorial);
            }
        }
    }

    /// <summary>
    /// <param name="_dialog"></param>
    /// <param name="_a_onClickOk">این تابع این مهم را به تابع اصلی ارسال میکند که در زمانی که دیالوگ نمایش داده نمی شود نیز عملگر مورد نظر خود را انجام دهد</param>
    /// </summary>
    public void CheckActivePerson(TutorialController _tutorialController ,TutorialController.Dialog _dialog, Action _a_onClickOk)
    {
        if (_dialog != null)
        {
            ShowPersonManager(_dialog, _a_onClickOk);
        }
        else
        {
            DonotShowPersons();
        }
    }

    public void ShowPersonManager(TutorialController.Dialog _dialog, System.Action _a_OnClickOk)
    {
        personInTutorialManager.Show(_dialog, _a_OnClickOk);
        if (_dialog.isactiveOk)
        {
            Core.Instance.FrizeTime();
        }
        else
        {
            Core.Instance.UnFrizeTime();
        }
    }

    /// <summary>
    /// غیر فعال کردن دیالوگوهای تظوریال
    /// </summary>
    public void DonotShowPersons()
    {
        personInTutorialManager.DonotShow();
        Core.Instance.UnFrizeTime();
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
    /// افزودن لیست تظوریال کنترلر ها از ماموریت ها
    /// این تابع بجهت افزودن ماموریت به لیست عملگر های تظوریال انجام میشود
    /// این مهم به جهت بازدید صحت اینکه این ماموریت ها نیاز به نشان دادن تظوریال دارند
    /// در حین بارگزاری بازی استفاده میشوند
    /// </summary>
    /// <param name="_managerTutorialController"></param>
    public void AddListTutorialControllers(ManagerTutorialController _managerTutorialController)
    {
        managerTutorialControllers.Add(_managerTutorialController);
    }

    /// <summary>
    /// حذف از لیست تظوریال کنترلر های ماموریت ها
    /// این تابع بجهت حذف ماموریت به لیست عملگر های تظوریال انجام میشود
    /// این مهم بعد از اتمام ماموریت ها انجام میشود که در تابع ماموریت در در اتمام ماموریت استفاده میشود
    /// </summary>
    /// <param name="_managerTutorialController"></param>
    public void RemoveListTutorialControllers(ManagerTutorialController _managerTutorialController)
    {
        managerTutorialControllers.Remove(_managerTutorialController);
    }

    /// <summary>
    /// این تابع بجهت بررسی کنترلر های تتظوریال است که اساس کار تظوریال است
    /// در اینجا در پایان هر قسمت بازدید می شود که چه قسمت هایی را نمایش دهم
    /// </summary>
    public void CheckAllTutorialControllers_WhenEndSection()
    {
        for (int i = managerTutorialControllers.Count - 1; i >= 0; i--)
        {
            managerTutorialControllers[i].CheckShow();
        }
    }

    /// <summary>
    /// ارائه نظر در مورد استفاده یا عدم استفاده از سیستم تظوریال در بازی
    /// </summary>
    /// <returns></returns>

    public bool DoCheckManagerTutorialController()
    {
        return checkTutorial;
    }


    /// <summary>
    /// تابعی که باعث میشود شماره تظوریال بازگردانی شود
    /// بجهت چک لیست در کنترلر دایالوگ استفاده میشود
    /// </summary>
    /// <returns></returns>
    public int ReturtnIndexTutorial()
    {
        return indexTutorial;
    }

    /// <summary>
    /// تابع فعال کردن بازیکن پیشفرض
    /// در زمان چینش بازیگران در اسکنچ چک میشود و در مورد بازیگر پیشفرض مذاکره میشود
    /// لذا در بازیگر های پیشفرض این تابع اجرا میشود و مورد استفاده قرار میگیرد
    /// </summary>
    /// <param name="_unit">همان بازیگر پیشفرض</param>
    /// <param name="_bool">سویچ بودن یا خاموش بودن تظوریال در صورت سویچ خاموش بودن تظوریال اجرا نمیشود و برعکس فعال خواهد بود</param>
    public void ActiveDefultUnit(Unit _unit, bool _bool)
    {
        if (Core.Instance.checkTutorial && (changedIndexTutorial || indexTutorial <= tutorials.Count - 1))
        {
            defultUnit = _unit;
            checkTutorial = _bool;

            if (changedIndexTutorial)
            {
                tutorials[indexTutorialBeChanged].ActiveDefultUnit(_unit);
            }
            else
            {
                tutorials[indexTutorial].ActiveDefultUnit(_unit);
            }
        }
    }


    public void ActiveSpecialUnit(Unit _unit)
    {
        if (changedIndexTutorial)
        {
            tutorials[indexTutorialBeChanged].ActiveSpecialUnit(_unit);
        }
        else if (indexTutorial <= tutorials.Count - 1)
        {
            tutorials[indexTutorial].ActiveSpecialUnit(_unit);
        }
    }

    public void EscapeUnit()
    {
        if (changedIndexTutorial)
        {
            tutorials[indexTutorialBeChanged].EscapeUnit();
        }
        else if (indexTutorial <= tutorials.Count - 1)
        {
            tutorials[indexTutorial].EscapeUnit();
        }
    }

    /// <summary>
    /// فعال کردن کلید های استخر
    /// این تابع روانه میگردد و تابع مرتبط با آن در ماموریت اجرای میگردد
    /// </summary>
    public void ActiveUnitPool()
    {
        if (indexTutorial <= tutorials.Count - 1)
        {
            if (changedIndexTutorial)
            {
                tutorials[indexTutorialBeChanged].ActiveUnitPool();
            }
            else
            {
                tutorials[indexTutorial].ActiveUnitPool();
            }
        }
    }

    //***********************************Hand

    /// <summary>
    /// چک اینکه دست را فعال بکنم و یا خیر بر اساس اینکه آیا نقش دست در نظر گرفته شده است و یا خیر
    /// </summary>
    public void CheckShowHand(TutorialController _tutorialController)
    {
        if (_tutorialController.objPosHand != null)
        {
            SetActiveHand(true, _tutorialController.objPosHand.transform, _tutorialController.objPosHand.transform.position,
        _tutorialController.isUiObjHand, _tutorialController.activeMenuHand,  _tutorialController.sideHand);
        }
        else
        {
            SetActiveHand(false, null, Vector3.zero,
       false, _tutorialController.activeMenuHand, _tutorialController.sideHand);
        }
    }


    public void CheckShowBlackPage(TutorialController _tutorialController)
    {
        if (_tutorialController != null)
        {
            if (_tutorialController.goalRectTransform_BlackPage == null)
            {
                _tutorialController.SetActiveObjRectTarget_BlackPage(false);
                managerBlackPage_Tutorial.DeActiveAnimation();
                return;
            }

            managerBlackPage_Tutorial.SetInfo(_tutorialController.goalRectTransform_BlackPage, () =>
            {
                _tutorialController.SetActiveObjRectTarget_BlackPage(true);
            });
        }
        else
        {
            managerBlackPage_Tutorial.DeActiveAnimation();
        }
    }

    public void DonotShowHand()
    {
        tutorialHandManager.DeActiveHand();

        if (Menu.Instance != null)
        {
            tutorialHandManager.DeActiveHand_Menu();
        }
    }

    public void SetActiveHand(bool _bool, Transform _tr, Vector3 _pos, bool _isUi, bool _ActiveMenuHand, TutorialHandManager.SideHand _sideHand)
    {
        if (_ActiveMenuHand)
        {
            tutorialHandManager.SetActiveHandMenu(Menu.Instance.ReturnTutorialHandMenu(), _bool, _tr, _pos, _isUi, _sideHand);
        }
        else
        {
            tutorialHandManager.SetActiveHand(_bool, _tr, _pos, _isUi, _sideHand);
        }
    }


    /// <summary>
    /// بازگردانی بگ انهچک یا خیر
    /// </summary>
    /// <returns></returns>
    public bool ReturnCheckTutorial()
    {
        return Core.Instance.checkTutorial;
    }

    public void EndLoadingSearchSoldier()
    {
    }

    public void CheckActiveTutorial4()
    {
        if (indexTutorial == 3)
        {
            CheckAllTutorialControllers_WhenEndSection();
        }
    }

    /// <summary>
    /// بازدید اینکه پایان بازی به جهت چه منظوری استفاده میشود
    /// </summary>
    /// <param name="_success">بازدید میکند که بازی موفق به اتمام رسیده و یا خیر</param>
    public void EndGame(bool _success)
    {
        if (MainManager.Instance.ReturnMoodGame() == MainManager.MoodGame.Tutorial && indexTutorial <= tutorials.Count - 1)
        {
            if (tutorials[indexTutorial].endedTutorial)
            {
                if (_success)
                {
                    AddIndexTutorial();
                }
            }
        }
    }

    public void AddIndexTutorial()
    {
        indexTutorial++;

        if (indexRunFinishContinuousTutorial <= 0 && indexTutorial > 19)
        {
            Core.Instance.FinishContinuousTutorial();
            indexRunFinishContinuousTutorial = 1;
        }

        MainManager.Instance.SetMoodGame(MainManager.MoodGame.normalGame);
    }

    /// <summary>
    /// زمانی که پایان تظوریال در قسمت بعدی خواهد بود و تظوریال فعال نیست اجرا میشود
    /// در بعضی موارد مانند تظوریال 4 نبایستی
    /// این تابع اجرا شود و یا اینکه تابع بعدی اجرا شود
    /// بجهت فعال کردن منیجر های تظوریالف 
    /// </summary>
    /// <param name="_checkAllTutorial"></param>
    public void EndSectionTutorial( bool _checkAllTutorial)
    {
        DonotShowPersons();
        DonotShowHand();
        CheckShowBlackPage(null);

        for (int i = indexsTutorialCheckStartGame.Length - 1; i >= 0; i--)
        {
            if (indexTutorial == indexsTutorialCheckStartGame[i])
            {
                checkTutorial = true;
                if (_checkAllTutorial)
                {
                    CheckAllTutorialControllers_WhenEndSection();
                    return;
                }
                else
                {
                    if (indexTutorial == 4 || indexTutorial == 13)
                    {
                        CheckAllTutorialControllers_WhenEndSection();
                        return;
                    }
                }
                break;
            }
            checkTutorial = false;
        }
    }


    public void ResetIndexLevel(bool _lowIndex)
    {
        if (changedIndexTutorial)
        {
            if (tutorials[indexTutorialBeChanged].lowIndexWhenGameOver)
            {
                tutorials[indexTutorialBeChanged].ActiveAgain();
                EndSectionTutorial(true);
            }
        }
        else if (indexTutorial <= tutorials.Count - 1)
        {
            if (tutorials[indexTutorial].lowIndexWhenGameOver)
            {
                if (_lowIndex)
                {
                    print("Low");
                    indexTutorial--;
                    if (indexTutorial < 0)
                    {
                        indexTutorial = 0;
                    }
                }

                tutorials[indexTutorial].ActiveAgain();
                EndSectionTutorial(true);
            }
        }
    }

    public void ActiveSpecialGuard()
    {
        if (indexTutorial <= tutorials.Count - 1)
        {
            if (changedIndexTutorial)
            {
                tutorials[indexTutorialBeChanged].ActiveSpecialGuard();
            }
            else
            {
                tutorials[indexTutorial].ActiveSpecialGuard();
            }
        }
    }
    public void EndTaskSpecialGuard()
    {
        if (indexTutorial <= tutorials.Count - 1)
        {
            if (changedIndexTutorial)
            {
                tutorials[indexTutorialBeChanged].EndTaskSpecialGuard();
            }
            else
            {
                tutorials[indexTutorial].EndTaskSpecialGuard();
            }
        }
    }




    public void CheckFinishContinuousTutorial()
    {
        if (indexTutorial >= Core.Instance.indexTutorialNeedFullEnergy)
        {
            RunWhenFinishContinuousTutorial();
        }
    }

    public void RunWhenFinishContinuousTutorial()
    {
    }

    public bool EndSearchSoldier()
    {
        if (indexTutorial <= tutorials.Count - 1)
        {
            if (changedIndexTutorial)
            {
                tutorials[indexTutorialBeChanged].EndSearchSoldier();
            }
            else
            {
                tutorials[indexTutorial].EndSearchSoldier();
            }
        }

        return false;
    }

    public int ReturnIndexTutorial()
    {
        return indexTutorial;
    }
}
