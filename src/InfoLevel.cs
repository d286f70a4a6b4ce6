/*
 * Holds level goal, condition and win content as sprite and text arrays in one asset, loaded once
 * from Resources on first access to Instance.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Information/InfoLevel")]
public class InfoLevel : ScriptableObject
{
    private static InfoLevel _refrence;
    public static InfoLevel Instance
    {
        get
        {
            if (_refrence == null)
            {
                _refrence = Resources.Load<InfoLevel>("Information/InfoLevel/InfoLevel");
            }
            return _refrence;
        }
    }

    [System.Serializable]
    public class Data
    {
        public Sprite[] sprites;
        public string[] textes;
    }

    /// <summary>
    /// Adds no members; the subclasses only give each content group its own type.
    /// </summary>
    [System.Serializable]
    public class GoalData : Data
    {
    }

    [System.Serializable]
    public class ConditionData : Data
    {
    }

    [System.Serializable]
    public class WinData : Data
    {
    }
    public GoalData goalData;
    public ConditionData conditionData;
    public WinData winData;
}
