/*
 * Owns a fixed array of Obvirex_Shower objects, passes level start and end on to each of them, and
 * hands out one that is not active.
 */
using System;
using UnityEngine;

public class ObvirexShowerManager : MonoBehaviour {
    [SerializeField]
    private Obvirex_Shower[] obvirex_Showers;

    public void LoadingBeforeStartGame() {
        for (int i = obvirex_Showers.Length - 1; i >= 0; i--) {
            obvirex_Showers[i].LoadingBeforeStartGame();
        }
    }

    public void LoadingBeforeEndGame() {
        for (int i = obvirex_Showers.Length - 1; i >= 0; i--) {
            obvirex_Showers[i].LoadingBeforeEndGame();
        }
    }

    public void ActiveObvirex(Unit _unit, Action<Obvirex_Shower> _a_WhenActiveObvirexRobot) {
        GetObvirexShower(_a_WhenActiveObvirexRobot).ActiveObvirex(_unit);
    }

    /// <summary>
    /// Scans from the last slot down and takes the first shower that is not active, passing it to
    /// the callback before returning it. With three showers where only the last is active, index 1
    /// is chosen. If every shower is active, it returns null without calling the callback.
    /// </summary>
    public Obvirex_Shower GetObvirexShower(Action<Obvirex_Shower> _a_WhenActiveObvirexRobot) {
        for(int i = obvirex_Showers.Length - 1; i >= 0; i--) {
            if (!obvirex_Showers[i].ReturnIsActive()) {
                if(_a_WhenActiveObvirexRobot != null) {
                    _a_WhenActiveObvirexRobot(obvirex_Showers[i]);
                }
                return obvirex_Showers[i];
            }
        }
        return null;
    }
}
