using UnityEngine;

public class Tutorial_01 : Tutorial
{
    //برای کامپلیت تظوریال بایستی مد بازی به کایم پلیت تغییر یابد تا این فرد به دزد تغییر یابد
    //بایستی دو بازیکن کنترل گارد و دزد وجود داشته باشند

    /// <summary>
    /// تابع فراخوانی بازیگر بعدی در تظوریال کنترلر ها و همچنین در دایالوگ های مرتبط انجام شود
    /// شکل اجرای دایالوگ ها
    /// 1 تظوریال دیالوگ های مورد نظر ساخته شود
    /// 2 در زمانی که قرار است دیالوگ نمایش داده شود تظوریال منیجر اقدام به نمایش دایالوک کند
    /// تمام دایالوگ ها اطلاعاتشان در تظوریال بصورت کلاس قرار میگیرد
    /// </summary>
    public override void OnClick()
    {
        base.OnClick();

        ExaminingSpecialSituations();

        if (endedTutorial == false)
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

    /// <summary>
    /// بجهت تغییر بعضی حالت های خاص نظیر نمایش هایی که نفرات هستند در هر شماره دیالوگ
    /// </summary>
    public void ExaminingSpecialSituations()
    {
        if (indexTutorialController == 2)
        {
            tutorialControllers[indexTutorialController].AddObjHand(defaultUnit.ReturnPointManager().ReturnPointDriver().gameObject, false);
        }
        if (indexTutorialController == 10)
        {
            defaultUnit.ReturnPointManager().ReturnPointDriver().SetEnableCollider(false);
        }
        if (indexTutorialController == 11)
        {
            defaultUnit.ReturnPointManager().ReturnPointDriver().SetEnableCollider(true);
        }
    }

    /// <summary>
    /// تابع فراخوانی تظوریال در زمان بروز ایرادی که میتوان تظوریال را پشتیبانی کرد
    /// مانند بستن تظوریال در زمان فشردن کلید بک در اندروید
    /// </summary>
    public override void Active(ManagerTutorialController _managerTutorialController, System.Collections.Generic.List<TutorialController> _tutorialControllers, bool _changeMoodGame = true)
    {
        base.Active(_managerTutorialController, _tutorialControllers, _changeMoodGame);
    }

    /// <summary>
    /// برای اجرای بازیگر دیفالت
    /// </summary>
    public override void ShowTutorialController()
    {
        base.ShowTutorialController();
    }

    public override void Show(TutorialController _tutorialController, TutorialController.Dialog _dialog, System.Action _a_OnClickOk)
    {
        base.Show(_tutorialController, _dialog, _a_OnClickOk);
    }

    public override void RecivePoliceTarget()
    {
        if (isActiveTutorial)
        {
            base.RecivePoliceTarget();
            OnClick();
        }
    }

    /// <summary>
    /// اجرای تابعی که کلید ایتم ها را نمایش میدهد
    /// تا زمانی پایان دیالوگ ها این عکس نشان داده میشود و پس از پایان دیالوگ ها بسته خواهد شد
    /// </summary>
    public override void OnClickItemHand()
    {
        base.OnClickItemHand();
    }

    /// <summary>
    /// تابع تخصیص بازیگر پیش فرض به تظوریال
    /// </summary>
    /// <param name="_defultUnit"></param>
    public override void ActiveDefultUnit(Unit _defultUnit)
    {
        if (isActiveTutorial)
        {
            base.ActiveDefultUnit(_defultUnit);

            defaultUnit.SetStopPatience(true);
        }
    }

    /// <summary>
    /// تاپع اجرای بازدیک پایان یک نظوریال و مرزبندی های ابتدایی کنترلر های دایالوگ ها و استخر واحد
    /// </summary>
    public override void EndAllUnitPools()
    {
        if (isActiveTutorial)
        {
            base.EndAllUnitPools();
            OnClick();
        }
    }
}
