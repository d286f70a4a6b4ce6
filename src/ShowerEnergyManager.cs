/*
 * Switches the energy display between a normal view and an unlimited view, following
 * EnergyManager. At game start both views are started and the mode is picked from the saved energy
 * data. Afterwards EnergyManager events switch to unlimited, update the countdown text and return
 * to normal when the timer ends. Each switch also tells ShowInfoSectionLevel whether energy should
 * be checked.
 */
using UnityEngine;

public class ShowerEnergyManager : MonoBehaviour
{
    public ShowerEnergy showerEnergy;
    public ShowerUnLimitEnergy showerUnLimitEnergy;


    private EnergyManager energyManager
    {
        get
        {
            return EnergyManager.Instance;
        }
    }

    private void OnEnable()
    {
        // Subscription happens only if EnergyManager.Instance already exists when this object is
        // enabled; otherwise these events are not received until the next enable.
        if(energyManager != null)
        {
            energyManager.a_ShowTimerUnlimitEnergy += ShowTimerUnLimitEnergy;
            energyManager.a_EndTimerUnLimitEnergy += EndTimerUnLimitEnergy;
            energyManager.a_ActiveUnLimitEnergy += ActiveUnLimitEnergy;
        }
    }

    private void OnDisable()
    {
        if (energyManager != null)
        {
            energyManager.a_ShowTimerUnlimitEnergy -= ShowTimerUnLimitEnergy;
            energyManager.a_EndTimerUnLimitEnergy -= EndTimerUnLimitEnergy;
            energyManager.a_ActiveUnLimitEnergy -= ActiveUnLimitEnergy;
        }
    }
    public void LoadingBeforeStartGame()
    {
        LoadingBeforeStartGame_Energy();
        LoadingBeforeStartGame_UnLimitEnergy();

        // Requires EnergyManager.Instance to be set by now, since it is not null-checked here.
        if(energyManager.ReturnDataEnergy().unLimitEnrgy.IsunLimit)
        {
            ActiveUnLimitEnergy();
        }
        else
        {
            ActiveNormalEnergy();
        }
    }

    public void LoadingBeforeEndGame()
    {
        LoadingBeforeEndGame_Energy();
        LoadingBeforeEndGame_UnLimitEnergy();
    }

    public void ActiveUnLimitEnergy()
    {
        SetActiveNormalEnergy(false);
        SetActiveUnLimitEnergy(true);

        ShowInfoSectionLevel.Instance.SetCheckEnergy(false);
    }


    public void ActiveNormalEnergy()
    {
        SetActiveNormalEnergy(true);
        SetActiveUnLimitEnergy(false);

        ShowInfoSectionLevel.Instance.SetCheckEnergy(true);
    }


    #region Normal_Energy
    public void SetActiveNormalEnergy(bool _bool)
    {
        showerEnergy.SetActive(_bool);
    }

    public void LoadingBeforeStartGame_Energy()
    {
        showerEnergy.LoadingBeforeStartGame();
    }

    public void LoadingBeforeEndGame_Energy()
    {
        showerEnergy.LoadingBeforeEndGame();
    }
    #endregion

    #region UnLimit_Energy

    public void SetActiveUnLimitEnergy(bool _bool)
    {
        showerUnLimitEnergy.SetActive(_bool);
    }
    public void LoadingBeforeStartGame_UnLimitEnergy()
    {
        showerUnLimitEnergy.LoadingBeforeStartGame();
    }

    public void LoadingBeforeEndGame_UnLimitEnergy()
    {
        showerUnLimitEnergy.LoadingBeforeEndGame();
    }


    public void ShowTimerUnLimitEnergy(string _s_Timer)
    {
        showerUnLimitEnergy.ShowTimer(_s_Timer);
    }

    public void EndTimerUnLimitEnergy(int _numberRun)
    {
        // The run number passed with the event is ignored; the end of the unlimited period always
        // returns to normal mode.
        ActiveNormalEnergy();
    }
    #endregion

}
