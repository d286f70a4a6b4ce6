/*
 * One row of the daily task list. SetInformation reads the task's info from an ItemDailyTask and
 * fills in the description, icon, progress bar, refresh cost and reward. CheckActiveButton then
 * chooses whether the refresh button, the collect button or the completed mark is shown. Clicks on
 * refresh and collect are raised again with the task info, and they are wired only between
 * LoadingBeforeStartMenu and LoadingBeforeEndGame.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ShowerItemDailyTask : MonoBehaviour 
{
    public Text txt_typeDailyTask;
    public Text txt_targetValue;
    public Text txt_valueReward;
    public Text txt_valueChange;
    [SerializeField] private  Image imageDailyTask;
    [SerializeField] private ItemDailyTask_Refresh refresh;
    [SerializeField] private ItemDailyTask_Go go;
    [SerializeField] private ItemDailyTask_Collect collect;
    [SerializeField] private GameObject objCompleted;
    DataDailyTasks.InfoDailyTask info;
    DataDailyTasks dataDailyTasks;
    ItemDailyTask itemDailyTask;
    [Header("ProgressBar")]
    [SerializeField] private  Menu_ProgressBar progressBarController;
    [SerializeField] private Text txtValueProgressBar;
    [Header("Reward")]
    [SerializeField] private Menu_ItemDailyTask_Reward reward;
    
    private void Update() 
    {
        
    }

    public void LoadingBeforeStartMenu()
    {
        refresh.a_OnClick += OnClickRefresh;
        collect.a_OnClick += OnClickCollect;

        refresh.LoadingBeforeStartGame();
        collect.LoadingBeforeStartGame();

        reward.LoadingBeforeStartMenu();
    }
    public void LoadingBeforeEndGame()
    {
        refresh.a_OnClick -= OnClickRefresh;
        collect.a_OnClick -= OnClickCollect;

        refresh.LoadingBeforeEndMenu();
        collect.LoadingBeforeEndGame();

        reward.LoadingBeforeEndMenu();
    }

    


    public void SetInformation(DataDailyTasks _dataDailyTask , ItemDailyTask _itemDailyTask)
    {
        info = _itemDailyTask.ReturnInfo();   
        itemDailyTask = _itemDailyTask;
        dataDailyTasks = _dataDailyTask;

        // With no info, the icon, description, progress bar and full state are skipped, but the
        // refresh cost, reward and button check still run.
        if(info != null)
        {
            SetImage(_dataDailyTask , _itemDailyTask);
            txt_typeDailyTask.text = PersianLang.Instance.GetLines(info.description + " " + info.targetValue.ToString());
        }
        
        // An indexChange of -1 means there is no refresh cost entry; the check stops the code from
        // reading change at index -1.
        if(dataDailyTasks.indexChange != -1)
        {
            txt_valueChange.text = dataDailyTasks.change[dataDailyTasks.indexChange].count.ToString();
        }

        

        if(info != null)
        {
            // A target of zero or less leaves the bar and its text untouched instead of dividing
            // by it.
            if(info.targetValue > 0)
            {
                // A progress of 3 out of 5 gives 0.6. A progress of 7 out of 5 gives 1.4, which is
                // clamped to 1, while the text still reads 7/5.
                float percentage = info.nowValue * (1f) / (info.targetValue*1f);
                if(percentage > 1)
                    percentage = 1;

                SetInfoProgressBar(percentage , percentage);
                SetTextProgressBar(info.nowValue , info.targetValue);
            }
            
            
        }
        
        if(_dataDailyTask.indexChange != -1)
            refresh.SetInfo(_dataDailyTask.change[_dataDailyTask.indexChange]);
       
        // The reward icon comes from CurrencyManager for the task's reward, and the reward count
        // is shown next to it.
        SetInfoReward(CurrencyManager.Instance.GetCurrency(_dataDailyTask.reward, false, false).sprite ,_dataDailyTask.reward.count );

        if(info != null)
        {
            if(_itemDailyTask.ReturnFull())
            {
                FullDailyTask();
            }
            else
            {
                DoNotFull();
            }
        }
        
        // This runs last, so its choice of buttons replaces the one made just above; it also runs
        // when info is null.
        CheckActiveButton();


        
    }

    public void SetImage(DataDailyTasks _dataDailyTask , ItemDailyTask _itemDailyTask)
    {
        Sprite sprite = null;
        // The loop walks down from the end, so a later match overwrites an earlier one and the
        // lowest-index entry for the task type wins. If nothing matches, the image gets a null
        // sprite.
        for (int i = _dataDailyTask.infoSprites.Count - 1; i >= 0 ; i--)
        {
            if(_dataDailyTask.infoSprites[i].typeDailyTask == _itemDailyTask.ReturnInfo().typeDailyTask)
            {
                
                sprite = _dataDailyTask.infoSprites[i].sptiteItem;
            }
        }

        imageDailyTask.sprite =  sprite;
    }

    public void Collected()
    {
        refresh.SetActive(false);
        collect.SetActive(false);
        SetActiveCompleted(true);
    }

    public void FullDailyTask()
    {
        refresh.SetActive(false);
        SetActiveCompleted(false);
        collect.SetActive(true);
    }
    public void DoNotFull()
    {
        refresh.SetActive(true);
        SetActiveCompleted(false);
        collect.SetActive(false);
    }

    public void OnClickRefresh()
    {
        a_OnClickRefresh?.Invoke(info);
    }
    public  void SetActiveCollectButton(bool _bool)
    {
        collect.SetActive(_bool);
    }

    public void OnClickCollect()
    {
        // The event is raised before the button is hidden and the completed mark is shown, and it
        // carries the collect button's transform.
        a_OnClickCollect?.Invoke(info , ReturnTrCollect());
        collect.SetActive(false);
        SetActiveCompleted(true);
        
    }
    public bool ReturnIsActiveCollect()
    {
        return collect.ReturnIsActive();
    }

    public Transform ReturnTrCollect()
    {
        return collect.ReturnTrCollect();
    }

    public void OnClickGo()
    {

    }

    public void SetActiveCompleted( bool _bool)
    {
        objCompleted.SetActive(_bool);
    }

    /// <summary>
    /// A full and collected task shows only the completed mark, a full task not yet collected shows
    /// the collect button, and a task that is not full shows the refresh button.
    /// </summary>
    public void CheckActiveButton()
    {
        if(itemDailyTask.ReturnFull())
        {
            if(itemDailyTask.ReturnCollect())
            {
                Collected();
                return;
            }
            FullDailyTask();
        }else
        {
            DoNotFull();
        }
    }

    

    public void SetInfoProgressBar(float _start , float _target)
    {
        progressBarController.SetScaleProgressBar(_start);
    }
    public void SetTextProgressBar(int _nowValue, int _targetValue)
    {
        txtValueProgressBar.text = _nowValue.ToString() + "/" + _targetValue.ToString();
    }

    public void SetInfoReward(Sprite _sprite, int _value )
    {
        reward.SetInfo(_sprite , _value);
    }

    public DataDailyTasks.InfoDailyTask ReturnInfoDailyTask()
    {
        return info;
    }

    public event Action<DataDailyTasks.InfoDailyTask , Transform> a_OnClickCollect;
    public event Action<DataDailyTasks.InfoDailyTask> a_OnClickRefresh;
}
