/*
 * Routes a red-situation click to the guards. The clicked point is stored, and if the unit has not
 * escaped, the guards act on that unit and a_activeSpecialGuard fires. When the guards raise
 * a_endTask, one of two dialogs plays: correctDignosis if the stored point reports a red
 * situation, otherwise wrongDignosis. a_endTaskSpecialGuard then fires.
 */
using System;
using UnityEngine;
using static LantaLin.SpecialData;
using Dalsaza.Client.Sound;
public class SpecialGuardManager : MonoBehaviour
{
    [SerializeField] private Guards guards;
    public LantaLin.SpecialData.Sound.Dialogs correctDignosis;
    public LantaLin.SpecialData.Sound.Dialogs wrongDignosis;


    private void OnEnable()
    {
        guards.a_endTask += EndTaskSpecialGuard;
    }
    private void OnDisable() {
        guards.a_endTask -= EndTaskSpecialGuard;
    }
    public void LoadingBeforeStartGame() {
        guards.LoadingBeforeStartGame();
    }

    public void LoadingBeforeEndGame() {
        guards.LoadingBeforeEndGame();
    }

    public event Action a_activeSpecialGuard;
    public event Action a_endTaskSpecialGuard;
    /// <summary>
    /// Holds the point from the most recent click. A new click overwrites it, so the result dialog
    /// always judges the latest point.
    /// </summary>
    private Point point;
    public void OnClickRedSituation(Point _point,Unit _unit) {
        point = _point;
        // For an escaped unit the point is still stored, but the guards are not started and no
        // event fires.
        if(!_unit.ReturnEscape()){
            DoActive(_unit);
            SetActive(true);
            if(a_activeSpecialGuard != null) a_activeSpecialGuard();
        }
    }

    public void DoActive(Unit _unit) {
        guards.DoActive(_unit);
    }


    public void EndTaskSpecialGuard(){
        if(point.ReturnRedSituation())
            PlaySoundsDialogs(correctDignosis);
        else 
            PlaySoundsDialogs(wrongDignosis);
        if(a_endTaskSpecialGuard != null) a_endTaskSpecialGuard();
    }


    public void SetActive(bool _bool){
        
    }
    public void PlaySoundsDialogs(LantaLin.SpecialData.Sound.Dialogs _dialog){
        // The dialog's enum value is passed to the sound controller as its integer id.
        SoundController.Instance.PlayDialog((int)_dialog);
    }
}
