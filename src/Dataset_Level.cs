/*
 * Level definition asset. A win rule and a goal each pair an enum kind with a numeric value, and
 * it also holds one condition kind, the unit lists to draw from, and patience and anger tuning.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "Dataset/Level")]
public class Dataset_Level : ScriptableObject
{
    [Header("*->Win*")]
    public Win win;
    [Header("*->Goal*")]
    public Goal goal;
    [Header("*->Condition*")]
    public ConditionType   m_conditionType;

    [Header("*->CustomNumberObjectives*")]
    public bool     KeepUnitsAboveMin;
    public int      MinObjectiveCount;

    [Header("*->Units*")]
    public List<Dataset_Unit>                  DefaultUnits;
    public List<Dataset_Unit>                  UnitPool;

    [Header("Special")]
    public List<Dataset_SpecialUnit>           Special;

    [Header("ExtraUnit")]
    public List<Dataset_Unit>                  ExtraUnit;

    [Header("*->dataUnit*")]
    public float    timeAddPatience;
    public int      patience;
    /// <summary>
    /// The inspector limits pointAngry to the 0 to 1 range.
    /// </summary>
    [Range(0,1)]
    public float    pointAngry;

    [Header("DonotTouchMrRivers")]
    public  float timeActiveUnit;


    [System.Serializable]
    public class Win
    {
        public WinType          WinType;
        public int              Value;
    }

    [System.Serializable]
    public class Goal
    {
        public GoalType         goalType; 
        public int              Value;
    }

    /// <summary>
    /// Timer is an alias of Time, both equal to 0, so a stored 0 shows as Time and the two names
    /// cannot be told apart.
    /// </summary>
    public enum WinType
    {
        Time                 = 0,
        Timer                = Time,
        UnitPass             = 1,
        AtLeast              = 2
    }

    /// <summary>
    /// Values are explicit, so reordering members keeps stored levels intact.
    /// </summary>
    public enum GoalType
    {
        Coin                 = 0,
        RecordTrubledUnits   = 1,
        ConsentUnit          = 2,
        UnitPass             = 3,
        Coins_Get            = 4,
        Exit                 = 5,
    }

    /// <summary>
    /// None aliases Empty at 0; the remaining members take 1 to 4 in declaration order.
    /// </summary>
    public enum ConditionType
    {
        Empty                ,
        None                 = Empty,
        EndPatienceUnit      ,
        DoNotWrong           ,
        FindSpecialUnit      ,
        AngryUnit            ,
    }
}
