/*
 * Runs a pool of reward icons cloned from a prefab. MakePool, called from LoadingBeforeStartGame,
 * must run before any icon can launch, and each call adds another lengthPool entries. The
 * coroutines launch icons one at a time, timeDelyForActivePool seconds apart. Positions that are
 * not already UI points are converted through Core.Instance, and then the start and target offsets
 * are added. ActivePool hands each launch to a free entry, and GetSprite_GamePlay picks the sprite
 * for a goal type.
 */
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class VitualReciveRewardManager : MonoBehaviour
{
    [SerializeField] private GameObject prefab;
    [SerializeField] private int lengthPool;
    [SerializeField] Transform trParentPools;
    [SerializeField] private float timeDelyForActivePool;
    [SerializeField] private List<VitualReciveReward> scriptsObjectPool = new List<VitualReciveReward>();
    public DataVitualGetReward[] dataVitualGetRewards;
    [SerializeField] private Vector3 offsetSrart;
    [SerializeField] private Vector3 OffsetTarget;
    private void Start()
    {
        // The template is hidden so that it does not appear in the scene itself.
        prefab.SetActive(false);
    }

    public void LoadingBeforeStartGame()
    {
        MakePool();
    }

    public void LoadingBeforeEndGame()
    {
        for (int i = scriptsObjectPool.Count - 1; i >= 0; i--)
        {
            scriptsObjectPool[i].LoadingBeforeEndGame();
        }
    }

    public void MakePool()
    {
        for (int i = 0; i < lengthPool; i++)
        {
            GameObject _objectMake = Instantiate(prefab, trParentPools);
            _objectMake.SetActive(false);

            scriptsObjectPool.Add(_objectMake.GetComponent<VitualReciveReward>());
            // This clears the entry's use flag and movement so that it counts as free.
            scriptsObjectPool[scriptsObjectPool.Count - 1].LoadingBeforeStartGame();
        }
    }

    /// <summary>
    /// This is an iterator, so it must be run with StartCoroutine; a plain call launches nothing. A
    /// count of zero or less launches no icons.
    /// </summary>
    public IEnumerator SetInfoForActive_GamePlay(Dataset_Level.GoalType _goalType, Vector3 _posStart, Vector3 _posTarget, int _countActivePool, bool _isUiStartPos, bool _isUiTargetPos, System.Action _a_EndMove)
    {
        Vector3 startPos = Vector3.zero;
        Vector3 targetPos = Vector3.zero;

        if (_goalType == Dataset_Level.GoalType.Exit)
        {
            // An Exit goal always launches three icons, whatever count was passed in.
            _countActivePool = 3;
        }

        for (int i = 0; i < _countActivePool; i++)
        {
            startPos = _posStart;
            if (_isUiStartPos == false)
            {
                startPos = Core.Instance.ChangeWorldPointToUiPoint(_posStart);
            }
            startPos += offsetSrart;

            targetPos = _posTarget;
            if (_isUiTargetPos == false)
            {
                targetPos = Core.Instance.ChangeWorldPointToUiPoint(_posTarget);
            }
            targetPos += OffsetTarget;

            // No parent is passed, so each icon keeps its current parent.
            ActivePool(GetSprite_GamePlay(_goalType), startPos, targetPos, _a_EndMove);
            // The wait also follows the last icon, so the coroutine ends one delay after the final
            // launch.
            yield return new WaitForSeconds(timeDelyForActivePool);
        }
    }

    public IEnumerator SetInfoForActive_Currency(Sprite _sprite, Vector3 _posStart, Vector3 _posTarget, int _countActivePool, bool _isUiStartPos, bool _isUiTargetPos, System.Action _a_EndMove, Transform _trParent)
    {
        Vector3 startPos = Vector3.zero;
        Vector3 targetPos = Vector3.zero;

        for (int i = 0; i < _countActivePool; i++)
        {
            startPos = _posStart;
            if (_isUiStartPos == false)
            {
                startPos = Core.Instance.ChangeWorldPointToUiPoint(_posStart);
            }
            startPos += offsetSrart;

            targetPos = _posTarget;
            if (_isUiTargetPos == false)
            {
                targetPos = Core.Instance.ChangeWorldPointToUiPoint(_posTarget);
            }
            targetPos += OffsetTarget;

            ActivePool(_sprite, startPos, targetPos, _a_EndMove, _trParent);
            yield return new WaitForSeconds(timeDelyForActivePool);
        }
    }

    public Sprite GetSprite_GamePlay(Dataset_Level.GoalType _goalType)
    {
        // The search runs from the end, so with duplicate goal types the last entry wins. A
        // missing type gives a null sprite.
        for (int i = dataVitualGetRewards.Length - 1; i >= 0; i--)
        {
            if (dataVitualGetRewards[i].goalType == _goalType)
            {
                return dataVitualGetRewards[i].sprite;
            }
        }

        return null;
    }

    public void ActivePool(Sprite _sprite, Vector3 _posStart, Vector3 _posTarget, System.Action _a_EndMove, Transform trParent = null)
    {
        // The scan takes the free entry with the highest index and skips destroyed ones. If every
        // entry is busy, the request is dropped and its callback never runs.
        for (var i = scriptsObjectPool.Count - 1; i >= 0; i--)
        {
            if (scriptsObjectPool[i] != null)
            {
                if (scriptsObjectPool[i].ReturnIsActive() == false)
                {
                    scriptsObjectPool[i].SetInfo(trParent, _sprite, _posStart, _posTarget, _a_EndMove);
                    break;
                }
            }
        }
    }

    public void DeActiveAllPools()
    {
        for (var i = scriptsObjectPool.Count - 1; i >= 0; i--)
        {
            if (scriptsObjectPool[i] != null)
            {
                if (scriptsObjectPool[i].ReturnIsActive() == true)
                {
                    // Entries turned off here do not invoke their end callbacks.
                    scriptsObjectPool[i].SetActive(false);
                }
            }
        }
    }

    [Serializable]
    public class DataVitualGetReward
    {
        public Dataset_Level.GoalType goalType;
        public Sprite sprite;
    }
}
