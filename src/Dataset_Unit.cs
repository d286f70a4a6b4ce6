/*
 * Unit asset listing the possible drivers, back-seat passengers and vehicles, plus objectives, a
 * coin range, and escape, patience and timing settings. Each getter picks one list entry uniformly
 * at random, or returns null when the list is empty.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "Dataset/Unit")]
public class Dataset_Unit : ScriptableObject
{
    [Header("*Name*")]
    [Header("*Drivers*")]
    public List<Dataset_Person> PersonDriver;

    [Header("*PersonBackSeats*")]
    public List<Dataset_Person> PersonBackSeat;

    [Header("*Vehicles*")]
    public List<Dataset_Vehicle> Vehicle;


    [Header("*Objectives*")]
    public List<Dataset_Objective> Objectives;

    [Header("*coin*")]
    public int MinCoin;
    public int MaxCoin;

    [Header("*Escape*")]
    public bool EscapeOnDetect;
    public int levelEscape;

    [Header("*CustomPatience*")]
    public int patience;

    [Header("DoNotTouchMrAlmelix")]
    public float timeActive;
    public float timeArriveToPlace;
    public float timeCross;


    public float EscapeSpeed;

    public float problemSpeed;


    /// <summary>
    /// Random.Range with int bounds excludes the maximum, so with three drivers rdm is 0, 1 or 2.
    /// </summary>
    public Dataset_Person GetDataSet_PersonDriver()
    {
        if (PersonDriver.Count>0)
        {
            int rdm = UnityEngine.Random.Range(0, PersonDriver.Count);
            return PersonDriver[rdm];

        }
        else
        {            
            return null;
        }
    }
    /// <summary>
    /// Same random pick; callers get null when no passenger is listed.
    /// </summary>
    public Dataset_Person GetDataSet_personBackSeat()
    {
        if (PersonBackSeat.Count>0)
        {
            int rdm = UnityEngine.Random.Range(0, PersonBackSeat.Count);
            return PersonBackSeat[rdm];
        }
        else
        {
            return null;
        }
    }
    /// <summary>
    /// Same random pick; returns null when Vehicle is empty.
    /// </summary>
    public Dataset_Vehicle GetDataSet_Vehicle()
    {        
        if (Vehicle.Count>0)
        {
            int rdm = UnityEngine.Random.Range(0, Vehicle.Count);
            return Vehicle[rdm];
        }
        else
        {           
            return null;
        }
    }

    private void OnValidate()
    {
        
    }

}
