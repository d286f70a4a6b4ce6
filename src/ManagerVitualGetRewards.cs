/*
 * Plays short reward animations using a pool of prefab copies, each driven through its
 * VitualGetReward component. MakeObjectPool, reached through LoadingBeforeStartGame, must run
 * before either coroutine, because the coroutines only reuse pooled entries and never create new
 * ones. Each coroutine stores the start and target in shared fields. Then, for each item, it hands
 * the next idle pool entry a start, target and sprite, and waits before the next item.
 * SetInfo_GamePlay derives the sprite and count from a level goal type, while SetInfo takes them
 * directly and passes true as the UI flag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ManagerVitualGetRewards : MonoBehaviour
{

    /// <summary>
    /// Pairs a goal type with the sprite shown for it; GetSprite_GamePlay looks entries up by
    /// goalType.
    /// </summary>
    [System.Serializable]
    public class DataVitualGetReward
    {
        public Dataset_Level.GoalType goalType;
        public Sprite sprite;
    }

    public DataVitualGetReward[] dataVitualGetRewards;


    [Header("Pos")]
    [SerializeField] private Vector3 trStart;
    [SerializeField] private Transform trTarget;
    /// <summary>
    /// Added to each gameplay start position before items are spawned.
    /// </summary>
    [SerializeField] private Vector3 offsetTrStart_GamePlay;

    [Header("objPool")]
    [SerializeField] GameObject objPrefab;
    /// <summary>
    /// Number of prefab copies that one MakeObjectPool call creates; the coroutines never grow the
    /// pool.
    /// </summary>
    [SerializeField] private int lengthPool;
    [SerializeField] Transform trParentPools;
    [SerializeField]
    private List<GameObject> objPools = new List<GameObject>();
    [SerializeField]
    private List<VitualGetReward> scriptPools = new List<VitualGetReward>();


    [Header("Test")]
    public Sprite spriteTest;



    /// <summary>
    /// Item count for the current SetInfo_GamePlay run.
    /// </summary>
    private int _nowCount;



    public void LoadingBeforeStartGame()
    {
        MakeObjectPool();
    }

    public void LoadingBeforeEndGame()
    {
    }


    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
        }
    }

    /// <summary>
    /// Each call appends lengthPool more inactive copies under trParentPools, so calling it twice
    /// doubles the pool.
    /// </summary>
    public void MakeObjectPool()
    {
        for (int a = 0; a < lengthPool; a++)
        {
            var _objPool = Instantiate(objPrefab, trParentPools);
            _objPool.SetActive(false);


            objPools.Add(_objPool);
            scriptPools.Add(_objPool.GetComponent<VitualGetReward>());
        }
    }


    public IEnumerator SetInfo_GamePlay(Vector3 _trStart, Transform _trTarget, Dataset_Level.GoalType _goalType, int _count)
    {

        // trStart and trTarget are fields, so a later call overwrites the positions that a
        // still-running coroutine reads for its next item.
        trStart = _trStart + offsetTrStart_GamePlay;
        trTarget = _trTarget;
        // Coins_Get yields 5 and overrides _count. Every other goal yields 0, which falls back to
        // the caller's _count. For example, Coins_Get with _count 12 spawns 5 items.
        _nowCount = GetCount_GamePlay(_goalType);

        if (_nowCount == 0)
        {
            _nowCount = _count;
        }


        for (int i = 0; i < _nowCount; i++)
        {
            // Scans from the end of the pool for an idle entry. If every entry is active, this
            // item is skipped and no wait happens.
            for (int a = scriptPools.Count - 1; a >= 0; a--)
            {
                if (!scriptPools[a].ReturnIsActive())
                {
                    scriptPools[a].Info(trStart, trTarget, GetSprite_GamePlay(_goalType), false);
                    yield return new WaitForSeconds(0.2f);
                    break;
                }
            }
        }

    }

    /// <summary>
    /// After a one-second delay, spawns _count items with the given sprite, 0.5 seconds apart,
    /// using the same idle-entry scan.
    /// </summary>
    public IEnumerator SetInfo(Transform _trStart, Transform _trTarget, Sprite _sprite, int _count)
    {

        yield return new WaitForSeconds(1);

        // The start position is read once here, so later movement of _trStart does not affect the
        // items still to come; the target stays a Transform reference.
        trStart = _trStart.position;
        trTarget = _trTarget;


        for (int i = 0; i < _count; i++)
        {
            for (int a = scriptPools.Count - 1; a >= 0; a--)
            {
                if (!scriptPools[a].ReturnIsActive())
                {
                    scriptPools[a].Info(trStart, trTarget, _sprite, true);
                    yield return new WaitForSeconds(0.5f);
                    break;
                }
            }
        }

    }


    public Sprite GetSprite_GamePlay(Dataset_Level.GoalType _goalType)
    {

        // Searches backwards, so if two entries share a goal type the later one wins; returns null
        // when none match.
        for(var a = dataVitualGetRewards.Length - 1; a >= 0; a--)
        {
            if(dataVitualGetRewards[a].goalType == _goalType)
            {
                return dataVitualGetRewards[a].sprite;
            }
        }


        return null;

    }


    public int GetCount_GamePlay(Dataset_Level.GoalType _goalType)
    {
        switch (_goalType)
        {
            case Dataset_Level.GoalType.Coins_Get:

                return 5;

        }

        return 0;
    }


}
