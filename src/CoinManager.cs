/*
 * Tracks the coins earned in a round and animates them. Each award adds to a running total and
 * sends pooled coin sprites from the award's on-screen position to a UI target. Once the first
 * sprite lands, Update counts a displayed value up toward a boosted figure. LoadingBeforeStartGame
 * builds the pool, and it has to exist before AddObtainedCoin runs. At round end,
 * LoadingBeforeEndGame hands the raw total to GameManager, while ReturnAddedCoin reports the
 * boosted display total.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CoinManager : MonoBehaviour
{
    public static CoinManager instance;
    [SerializeField] private Canvas canvas;

    [SerializeField] private GameObject                 objPrefabVitualAddCoin;
    [SerializeField] private List<GameObject>           objPoolVitualAddCoin;
    [SerializeField] private Transform                  trParentObjPoolVitualCoin;
    [SerializeField] private RectTransform              targetVitualCoin;
    /// <summary>
    /// Unboosted coin total for the round; this is the value given to GameManager and the Ui.
    /// </summary>
    [SerializeField] private int                        mainCoin;
    /// <summary>
    /// Displayed counter value that Update eases toward addedCoin_Ratio.
    /// </summary>
    [SerializeField] private float                      ShowCoin;
    [SerializeField] private float                      AddedCoin;
    /// <summary>
    /// AddedCoin scaled by (1 + AmountRatio) and floored; e.g. AddedCoin 10 with AmountRatio 0.5
    /// gives 15.
    /// </summary>
    [SerializeField] private float                      addedCoin_Ratio;
    [SerializeField] private float                      timeArriveVitualCoin;
    [SerializeField] private float                      delayActiveShowVirtualCoin;
    [SerializeField] private float                      speed;
    [SerializeField] private int                        lengthObjPoolVitualCoin;
    [SerializeField] private int                        numberVirtualCoins;
    [SerializeField] private float                      AmountRatio;
    [SerializeField] private List<VisualCoin>           VitualCoin;

    /// <summary>
    /// While true, Update animates ShowCoin; the first landed coin of an award sets it, and
    /// reaching the target clears it.
    /// </summary>
    public bool CheckShowCoin;
    private  int firstValue, secondValue;


    private float f, t;

    #region->GetSingleton

    Ui ui
    {
        get
        {
            return Ui.Instance;
        }
    }

    #endregion

    private void Awake()
    {
        instance = this;
        // Clears every total so a freshly loaded manager starts from zero.
        ShowCoin = AddedCoin = addedCoin_Ratio = mainCoin = 0;
    }

    #region->Update
    /// <summary>
    /// ShowCoin moves by speed each frame, and speed is set to three times the remaining gap times
    /// deltaTime, so steps shrink near the target; e.g. a gap of 30 at 60 fps gives a step of 1.5.
    /// Speed is recomputed after the step, so the first step uses the value left over from before.
    /// </summary>
    private void Update()
    {
        if (CheckShowCoin)
        {
            if (Mathf.RoundToInt(ShowCoin) >= addedCoin_Ratio)
            {
                CheckShowCoin = false;
                ShowCoin = addedCoin_Ratio;
            }
            else
            {
                ShowCoin += speed;
            }
            speed = ((addedCoin_Ratio) - ShowCoin) * Time.deltaTime * 3;
        }
    }
    #endregion

    #region->GameManager
    public void LoadingBeforeStartGame()
    {
        ShowCoin = 0;
        MakePrefabVitualAddCoin();
    }

    public void LoadingBeforeEndGame()
    {
        GameManager.Instance.AddCoinCore(mainCoin);
    }
    #endregion

    #region->CoinManagerTool

    /// <summary>
    /// Rebuilds the pool with lengthObjPoolVitualCoin inactive instances; the two lists stay
    /// index-aligned, so one index addresses both a GameObject and its VisualCoin.
    /// </summary>
    public void MakePrefabVitualAddCoin()
    {
        objPoolVitualAddCoin = new List<GameObject>();
        VitualCoin = new List<VisualCoin>();

        for (int i = 0; i < lengthObjPoolVitualCoin; i++)
        {
            GameObject obj = Instantiate(objPrefabVitualAddCoin, trParentObjPoolVitualCoin);
            obj.SetActive(false);
            objPoolVitualAddCoin.Add(obj);
            VitualCoin.Add(obj.GetComponent<VisualCoin>());
        }
    }
    #endregion

    #region->Logic

    /// <summary>
    /// Walks the pool from the last index down and activates up to _length inactive coins; if fewer
    /// are free, fewer fly. Only the first coin launched carries _action in its arrival callback,
    /// so the action fires once per call, when that coin lands.
    /// </summary>
    public IEnumerator ActiveVitualCoins(Vector3 _start, int _length, System.Action _action)
    {
        int _Nowlength = _length;

        // Every pooled coin, active or not, has its arc height recomputed for this start and
        // target.
        for (int i = objPoolVitualAddCoin.Count - 1; i >= 0; i--)
        {
            VitualCoin[i].SetHeightCurveMove(_start, targetVitualCoin.position);
        }

        if (_Nowlength > 0)
        {
            for (int i = objPoolVitualAddCoin.Count - 1; i >= 0 && _Nowlength > 0; i--)
            {
                if (!objPoolVitualAddCoin[i].activeSelf)
                {
                    // The wait comes before each launch, so even the first coin is delayed by
                    // delayActiveShowVirtualCoin.
                    yield return new WaitForSeconds(delayActiveShowVirtualCoin);

                    // Copies i so the lambda captures this iteration's value instead of the shared
                    // loop variable.
                    int index = i;
                    if (_Nowlength == _length)
                    {
                        VitualCoin[i].SetInformation(_start, targetVitualCoin.position, timeArriveVitualCoin, () =>
                        {
                            _action();
                            objPoolVitualAddCoin[index].SetActive(false);
                        });
                    }
                    else
                    {
                        VitualCoin[i].SetInformation(_start, targetVitualCoin.position, timeArriveVitualCoin, () =>
                        {
                            objPoolVitualAddCoin[index].SetActive(false);
                        });
                    }

                    objPoolVitualAddCoin[i].SetActive(true);
                    _Nowlength--;
                }
            }
        }
    }

    #endregion


    public void AddMainCoin(int _amount)
    {
        mainCoin += _amount;
    }

    public void AddObtainedCoin(Vector3 _start, int _amount)
    {
        AddedCoin += _amount;
        AddMainCoin(_amount);
        // Recomputed from the whole accumulated amount on each award rather than incremented, so
        // flooring never compounds.
        addedCoin_Ratio = Mathf.FloorToInt(AddedCoin + (AddedCoin * AmountRatio));
        StartCoroutine(ActiveVitualCoins(SetStartPos(_start), numberVirtualCoins, () =>
        {
            SetCheckShowCoin(true);
        }));
		// The Ui gets the raw total right away, before any coin lands.
		Ui.Instance.AddValueCoin(mainCoin);
	}

    public void SetCheckShowCoin(bool _bool)
    {
        CheckShowCoin = _bool;

    }

    public Vector3 SetStartPos(Vector3 _startPos)
    {
        return _startPos = worldToUISpace(canvas, _startPos);

    }

    /// <summary>
    /// Projects the world point to screen space with the main camera, maps it into the canvas
    /// rectangle using the canvas's camera, and returns that local point as a world position on the
    /// canvas.
    /// </summary>
    public Vector3 worldToUISpace(Canvas parentCanvas, Vector3 worldPos)
    {
        //Convert the worldspace position of the resourceICON to screen-space
        Vector3 screenPos = Camera.main.WorldToScreenPoint(worldPos);
        //Convert the screenspace position to UI canvas position
        Vector2 movePos;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(parentCanvas.transform as RectTransform, screenPos, parentCanvas.worldCamera, out movePos);
        return parentCanvas.transform.TransformPoint(movePos);
    }


    /// <summary>
    /// Floors the boosted total; it differs from mainCoin whenever AmountRatio is nonzero.
    /// </summary>
    public int ReturnAddedCoin()
    {
        return Mathf.FloorToInt(addedCoin_Ratio);
    }

    public int ReturnMainCoin()
    {
        return mainCoin;
    }
}
