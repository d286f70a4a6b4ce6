/*
 * Abstract base for objective assets; it holds the objective's type and whether it is corrupted.
 */
using System;
using UnityEngine;


public abstract class Dataset_Objective : ScriptableObject
{
    public enum ObjectiveType{
        plaque,
        Driver,
        PersonBackSeat,
        Trunk,
        Inquire,
        Dog
    }
    
    public ObjectiveType Type;
    public bool IsCorrupted;
}
