/*
 * Keeps a fixed pool of spawnSoldier objects. All of them are hidden whenever this component is
 * enabled, and ActiveSoldier hands out the first one not in use.
 */
using UnityEngine;

public class SpawnSoldiers : MonoBehaviour
{
    public static SpawnSoldiers _refrence;
    public static SpawnSoldiers Instance
    {
        get
        {
            if (_refrence == null)
            {
                _refrence = FindObjectOfType<SpawnSoldiers>();
            }
            return _refrence;
        }
    }
    public spawnSoldier[] soldiers;
    private void Awake()
    {
        if (_refrence == null) { _refrence = this; }
    }
    private void OnEnable()
    {
        DeactiveAllSoldiers();
    }
    public void DeactiveAllSoldiers()
    {
        for (int i = 0; i < soldiers.Length; i++)
        {
            soldiers[i].Deactive();
        }
    }
    /// <summary>
    /// Returns null when every entry is in use. It does not mark the result as used, so the caller
    /// must call Active on it.
    /// </summary>
    public spawnSoldier ActiveSoldier()
    {
        for (int i = 0; i < soldiers.Length; i++)
        {
            if (!soldiers[i].GetUse()) return soldiers[i];
        }
        return null;
    }
}
