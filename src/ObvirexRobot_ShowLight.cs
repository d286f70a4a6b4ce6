using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// this part use for set animations and information about light for Deron Robat
/// </summary>
public class ObvirexRobot_ShowLight : MonoBehaviour {
    [SerializeField]
    private Animator an;
    [SerializeField]
    private float[] heights;
    [SerializeField]
    private float timeOff;

    /// <summary>
    /// use for to unactive this game object
    /// </summary>
    public void LoadingBeforeStartGame() {
        gameObject.SetActive(false);
    }

    public void LoadingBeforeEndGame() {

    }

    /// <summary>
    /// by this func we can active or disactve this game object
    /// </summary>
    /// <param name="_bool"></param>
    public void SetActive(bool _bool) {
        SetActiveAnLight(_bool);
        if (!_bool) {
            StartCoroutine(DeActiveLight());
        }
        else {
            StopAllCoroutines();
            gameObject.SetActive(_bool);
        }
    }

    /// <summary>
    /// It wait second for unactive go
    /// </summary>
    /// <returns></returns>
    public IEnumerator DeActiveLight() {
        if (!gameObject.activeSelf) {
            yield break;
        }
        yield return new WaitForSecondsRealtime(timeOff);
        if (!gameObject.activeSelf) {
            yield break;
        }
        gameObject.SetActive(false);
    }

    /// <summary>
    /// active animtor bool
    /// </summary>
    /// <param name="_bool"></param>
    public void SetActiveAnLight(bool _bool) {
        an.SetBool("Active", _bool);
    }

    /// <summary>
    /// this func use for set length light for some obstacles rows
    /// </summary>
    /// <param name="_indexLine"></param>
    public void SetLengthLight(int _indexLine) {
        transform.localScale = new Vector3(transform.localScale.x, heights[_indexLine], transform.localScale.z);
    }
}
