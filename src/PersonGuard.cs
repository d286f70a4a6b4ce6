/*
 * Drives one guard's body and rope animators. DoActive shows the guard and rope on order -700 with
 * ChangeLayer(false), and SetActiveAnTanabToIdle switches to idle and calls ChangeLayer(true).
 * When spineGuard reports the end of that animation, the rope fires its Up trigger. The spineGuard
 * subscription added in LoadingBeforeStartGame is removed in LoadingBeforeEndGame, so the two
 * calls must be paired.
 */
using UnityEngine;

public class PersonGuard : MonoBehaviour {
    [SerializeField] SpineGuard spineGuard;
    [SerializeField] LayerSetting layerSetting;

    [Header ("Rope")]
    [SerializeField] Animator anRope;
    [SerializeField] GameObject rope;

    [Header ("Animator")]
    [SerializeField] Animator an;
    bool tanabToIdle;
    bool move;

    public void LoadingBeforeStartGame () {
        SetActiveAnTanabToIdle (false);
        SetMove (false);
        spineGuard.a_EndTanabToIdle += EndAnTanabToIdle;
    }
    public void LoadingBeforeEndGame () {
        spineGuard.a_EndTanabToIdle -= EndAnTanabToIdle;
    }
    public void SetActive (bool _bool) {
        gameObject.SetActive (_bool);
    }
    public void SetActiveRope (bool _bool) {
        rope.SetActive (_bool);
    }
    public void DoUpRope () {
        anRope.SetTrigger ("Up");
    }

    public void DoActive () {
        // Restarting the rope at Idle on each activation discards any Up state left from an
        // earlier run.
        anRope.Play ("Idle");
        SetActiveRope (true);
        SetActive (true);
        layerSetting.ChangeLayer (false);
        layerSetting.SetLayerOrder (-700);
    }

    public void SetActiveAnTanabToIdle (bool _bool) {
        tanabToIdle = _bool;
        an.SetBool ("TanabToIdle", tanabToIdle);
        // spineGuard.EndTanabToIdle is called whatever _bool is, including on the false reset at
        // load.
        spineGuard.EndTanabToIdle ();
        layerSetting.ChangeLayer (true);
    }

    public void SetMove (bool _bool) {
        move = _bool;
        an.SetBool ("Move", move);
    }
    public void EndAnTanabToIdle () {
        DoUpRope ();
    }

}
