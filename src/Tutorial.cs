using System;
using System.Collections.Generic;
using UnityEngine;

public class Tutorial : MonoBehaviour
{
    private TutorialManager_Test tutorialManager
    {
        get { return TutorialManager_Test.Instance; }
    }

    public ManagerTutorialController managerTutorialController;
    public List<TutorialController> tutorialControllers = new List<TutorialController>();
    public List<TutorialController.Dialog> dialogs = new List<TutorialController.Dialog>();
    public int indexTutorialController;

    public int indexDialog;
    
    public bool lowIndexWhenGameOver = true;

    /// <summary>
    /// بازیگر پیش فرض
    /// </summary>
    public Unit defaultUnit;
    /// <summary>
    /// بازیگر ویژه
    /// </summary>
    public Unit specialUnit;
    
    /// <summary>
    /// اگر مجم باشه که تظوریال نمایش داده بشه مثل زمانی که از تظوریال استفاده میشود اینگونه قرار میدهیم
    /// هرگاه در غیر این صورت تظوریال تا زمان بسته شدن منیجر تظوریال و یا اینکه در زمان دکمه بسیار مهم در بازدید قرار می گیرد اجرا میشود           /// </summary>
    public bool showFirstActiveTutorial;
    bool showInTurn;
    /// <summary>
    /// به جهت کنترل کردن اینکه تظوریال فعال میباشد و یا خیر
    /// </summary>
    public bool isActiveTutorial;


    //بجهت نشان دادن اینکه ایندکس قسمت های تظوریال منیجر تظوریال بصورت استفاده از ایندکس ها یا استفاده از ایندکس های خداهی است
    public bool customIndexTutorial;
    //در صورتی که استفاده از ایندکس خداهی باشد
    //در وارد کردن شماره ایندکسی که ایندکس باید تغزیر کند
    public int indexEndTutorial;

    //در زمانی که تظوریال باید نزدیکی های پایانی خود باشد
    public bool endedTutorial;

    //در صود نمایش بخش های گونگاگان نباید اجرا شود this.active obj
    //بجهت کنترل اجرای تظوریال بطور کلی
    public bool activeTutorial;
    bool _addIndexBeforeEndGame;

    // Use this for initialization
    void Start()
    {
        showInTurn = false;
    }

    private void OnEnable()
    {
        activeTutorial = false;
        endedTutorial = false;
    }

    private void OnDisable()
    {
    }

    void FixedUpdate()
    {
    }

    /// <summary>
    /// فعال کردن تظوریال
    /// همچنین فعال و غیر فعال کردن جیزهاییکه در این تظوریال استفاده میشود
    /// با توجه به اینکه از چند تظوریال کنترلر استفاده میشود این تظوریال کنترلر ها باید منتقل شوند
    /// لذا تابع های مورد نیاز جهت انتقال این تظوریال کنترلر ها استفاده می شوند 
    /// </summary>
    public virtual void Active(ManagerTutorialController _managerTutorialController, List<TutorialController> _tutorialControllers, bool _changeMoodGame = true)
    {
        isActiveTutorial = true;
        showInTurn = true;
        activeTutorial = true;

        managerTutorialController = _managerTutorialController;
        tutorialControllers.Clear();
        tutorialControllers.AddRange(_tutorialControllers);
        indexTutorialController = 0;
        if (tutorialControllers.Count <= 0)
        {
            OnClick();
            return;
        }
        else
        {
            ShowTutorialController();
            CreateNewDialogs(tutorialControllers[indexTutorialController].dialogs);
            
            if (showFirstActiveTutorial || !_changeMoodGame)
            {
                if (dialogs.Count > 0)
                {
                    Show(tutorialControllers[indexTutorialController], dialogs[indexDialog], OnClick);
                }
                else
                {
                    Show(tutorialControllers[indexTutorialController], null, OnClick);
                }
            }
        }

        customIndexTutorial = _managerTutorialController.customEndTutorial;
        indexEndTutorial = _managerTutorialController.indexEndTutorial;
    }

    /// <summary>
    /// نمایش تظوریال
    /// </summary>
    public virtual void ShowTutorialController()
    {
        tutorialControllers[indexTutorialController].Show();
        if (tutorialControllers[indexTutorialController].dialogs.Length > 0)
        {
        }
    }

    /// <summary>
    /// اجرا تابع بعدی لیست تظوریال کنترلر ها
    /// این تابع تمام عملیاتی که کلیک گرفتن تا نمایش بعدی بان موجود میباشد را شامل میشود
    /// </summary>
    public virtual void OnClick()
    {
        if (endedTutorial)
        {
            EndTutorial(_addIndexBeforeEndGame);
            tutorialManager.CheckFinishContinuousTutorial();
        }
        else
        {
            if (activeTutorial)
            {
                if (indexTutorialController <= tutorialControllers.Count - 1)
                {
                    Debug.Log("EndTutorialController");
                    tutorialControllers[indexTutorialController].SetActiveObjectAfterClickOk();
                    tutorialControllers[indexTutorialController].SetActiveClickableUiAfterClickOk();
                    tutorialControllers[indexTutorialController].SetActiveClickableAfterClickOk();
                    tutorialControllers[indexTutorialController].SetActiveScrollBarAfterOnClickOk();
                }

                if (CheckExistTutorialController())
                {
                    if (!_addIndexBeforeEndGame && customIndexTutorial &&
                        indexTutorialController >= indexEndTutorial && GameManager.Instance == null)
                    {
                        tutorialManager.AddIndexTutorial();
                        _addIndexBeforeEndGame = true;
                    }

                    if (CheckExistDialog())
                    {
                        indexDialog++;
                        var _a = dialogs[indexDialog];
                    }
                    else
                    {
                        if (indexTutorialController >= 0)
                        {
                            tutorialControllers[indexTutorialController].FinishShow();
                        }

                        indexTutorialController++;

                        if (tutorialControllers[indexTutorialController].police != null)
                        {
                            tutorialControllers[indexTutorialController].police.a_CheckEndTargetInTutorial +=
                                RecivePoliceTarget;
                        }

                        CreateNewDialogs(tutorialControllers[indexTutorialController].dialogs);

                        if (dialogs.Count > 0)
                        {
                            var _a = dialogs[indexDialog];
                        }
                    }
                }
                else
                {
                    endedTutorial = true;
                    EndTutorial(_addIndexBeforeEndGame);
                    tutorialManager.CheckFinishContinuousTutorial();
                }
            }
        }
    }

    public virtual void RecivePoliceTarget()
    {
        if (isActiveTutorial)
        {
            tutorialControllers[indexTutorialController].police.a_CheckEndTargetInTutorial -= RecivePoliceTarget;
        }
    }

    /// <summary>
    /// پایان انجام تظوریال و رفتن سمت صفحه بعد
    /// </summary>
    public void EndTutorial(bool _addIndexBeforeEndGame)
    {
        print("_addIndexBeforeEndGame=="+_addIndexBeforeEndGame);

        if (managerTutorialController != null && managerTutorialController.a_runEndTutorial != null)
        {
            managerTutorialController.a_runEndTutorial();
        }

        
        if (managerTutorialController != null)
        {
            managerTutorialController.EndTutorial();
        }

        if (!_addIndexBeforeEndGame && GameManager.Instance == null)
        {
            tutorialManager.AddIndexTutorial();
        }
        tutorialManager.EndSectionTutorial(false);
    }

    /// <summary>
    /// عملیاتی برای استخر واحدی که تظوریال به آن نیاز دارد
    /// </summary>
    /// <param name="_defultUnit"></param>
    public virtual void ActiveDefultUnit(Unit _defultUnit)
    {
        if (isActiveTutorial)
        {
            defaultUnit = _defultUnit;

            OnClick();
        }
    }

    public virtual void ActiveSpecialUnit(Unit _unit)
    {
        if (isActiveTutorial)
        {
            specialUnit = _unit;
        }
    }

    public virtual void EscapeUnit()
    {
    }

    public virtual void ActiveUnitPool()
    {
    }

    /// <summary>
    /// بررسی اینکه آیا دایالوگ دیگری در بستر تظوریال دیگری وجود دارد یا خیر
    /// </summary>
    /// <returns></returns>
    public bool CheckExistDialog()
    {
        //عدم وجود دیالوگ بعدی
        if (indexDialog >= dialogs.Count - 1)
        {
            return false;
        }

        //وجود دیالوگ بعدی
        return true;
    }

    public void CreateNewDialogs(TutorialController.Dialog[] _dialogs)
    {
        indexDialog = 0;
        dialogs.Clear();
        dialogs.AddRange(_dialogs);
    }

    /// <summary>
    /// بازدید اینکه آیا کنترل های تظوریال در لیست موجود هست یک یا خیر
    /// </summary>
    /// <returns></returns>
    public bool CheckExistTutorialController()
    {
        if (indexTutorialController >= tutorialControllers.Count - 1)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// نمایش تظوریال
    /// </summary>
    /// <param name="_tutorialController"></param>
    /// <param name="_a_OnClickOk"></param>
    public virtual void Show(TutorialController _tutorialController, TutorialController.Dialog _dialog, Action _a_OnClickOk)
    {
        tutorialControllers[indexTutorialController].a_OnClickItemHand = OnClickItemHand;

        tutorialManager.CheckActivePerson(_tutorialController ,_dialog, _a_OnClickOk);
        tutorialManager.CheckShowHand(_tutorialController);
        tutorialManager.CheckShowBlackPage(_tutorialController);
        _tutorialController.Show();
    }

    public virtual void OnClickItemHand()
    {
        Core.Instance.UnFrizeTime();
        OnClick();
    }

    /// <summary>
    /// اجرای نهایی استخرواحد ها
    /// </summary>
    public virtual void EndAllUnitPools()
    {
    }

    public virtual void EndSearchSoldier()
    {
    }

    /// <summary>
    /// فعال کردن تظوریال در دفعات بعدی بازی
    /// </summary>
    public void ActiveAgain()
    {
        showInTurn = false;
        endedTutorial = false;
    }
    public virtual void ActiveSpecialGuard()
    {
    }
    public virtual void EndTaskSpecialGuard()
    {
    }
}
