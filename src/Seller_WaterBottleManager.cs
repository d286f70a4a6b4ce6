/*
 * Pools water-bottle objects and releases them one at a time. LoadingBeforeStartGame builds the
 * pool by instantiating lengthObjectPool inactive copies of the prefab, each placed at
 * trFirstPosBottles. GetWaterBottle reserves a free bottle and queues it without showing it.
 * CheckActiveListShouldActive launches the oldest queued bottle on each call, so the caller
 * controls the pacing. The pool must exist before GetWaterBottle runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Seller_WaterBottleManager : MonoBehaviour
{
    [SerializeField] private Transform parentObjPools; 
    [SerializeField] private GameObject objPrefab; 
    [SerializeField] private Transform trFirstPosBottles;
    /// <summary>
    /// With the default of 0 the pool is empty and every GetWaterBottle request is ignored.
    /// </summary>
    [SerializeField] private int lengthObjectPool = 0;

    private List<GameObject> objWaterBottles; 
    private List<Seller_WatterBattle> scriptWaterBottles;
    private List<Seller_WatterBattle> ListShouldActiveWaterBottle = new List<Seller_WatterBattle>();
    public void LoadingBeforeStartGame(){
        MakeObjPool();
    }

    public void LoadingBeforeEndGame(){
        
    }

    public void MakeObjPool(){
        objWaterBottles = new List<GameObject>();
        scriptWaterBottles = new List<Seller_WatterBattle>();
        for (int i = 0; i < lengthObjectPool; i++)
        {
            GameObject obj = Instantiate(objPrefab,parentObjPools);
            obj.SetActive(false);
            objWaterBottles.Add(obj);
            scriptWaterBottles.Add(obj.GetComponent<Seller_WatterBattle>());
            scriptWaterBottles[scriptWaterBottles.Count-1].SetFirstPos(trFirstPosBottles.position);
        }
    }

    public void ActiveWaterBottle(Vector3 _target,Action _a_endTarget){
        
    }

    /// <summary>
    /// Picks the first bottle whose flag is off. SetInfo sets the flag immediately, so a queued
    /// bottle is never picked twice. If every bottle is busy, the request is dropped and its
    /// callback never runs.
    /// </summary>
    public void GetWaterBottle(Vector3 _target,Action _a_endTarget){
        for (int i = 0; i < lengthObjectPool; i++)
        {
            if(scriptWaterBottles[i].ReturnActive() == false) {
                scriptWaterBottles[i].SetInfo(trFirstPosBottles.position,_target,_a_endTarget);
                ListShouldActiveWaterBottle.Add(scriptWaterBottles[i]);
                return;
            }
        }

    }

    public void CheckActiveListShouldActive(){
        if(ListShouldActiveWaterBottle.Count <= 0) return;
        // The launch position is read at launch time. A move of trFirstPosBottles after the
        // reservation therefore still takes effect.
        ListShouldActiveWaterBottle[0].ActiveWaterBottle(trFirstPosBottles.position);
        ListShouldActiveWaterBottle.RemoveAt(0);
    }

    public int ReturnCountListShouldActive(){
        return ListShouldActiveWaterBottle.Count;
    }
}
