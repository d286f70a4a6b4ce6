/*
 * Shows one day of the daily reward strip: the reward amount as text, a got marker switched by the
 * panel, and a GetReward animator flag that the panel sets on the day being claimed.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowerDailyManager_Info_Day : MonoBehaviour
{
    [SerializeField] private Text txtValueReward;
    [SerializeField] private GameObject objGet;

    [SerializeField] private Animator anReward;


   

    public void LoadingBeforeStartGame()
    { }

    public void LoadingBeforeEndGame()
    { }

    public void SetInfo(DataDailyReward.Reward _reward)
    {
        SetTextReward(_reward.currencyNeeded.count);

    }

    public void SetTextReward(int _value)
    {
        txtValueReward.text = _value.ToString();
    }

    public void SetActiveObjGet(bool _bool)
    {
        objGet.SetActive(_bool);
      
    }
  
    public void WantGetReward()
    {
    }

    public void AnimationReward(bool _bool)
    {

        anReward.SetBool("GetReward",_bool);
    }
}
