/*
 * Shows short feedback marks and one pointing hand per soldier. Each Active call for a mark moves
 * that mark's single shared object to a point, shows it, and hides it after timeShowMark seconds
 * in a coroutine. Hands are cloned from a template for the soldier nearest the given position and
 * kept in a dictionary. Update hides a hand once its soldier is no longer busy. The loading hooks
 * hide everything between games.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MarksManager : MonoBehaviour
{
    private static MarksManager _refrence;
    [SerializeField] private GameObject objTrue, objFalse, objConfirmation, objTroubled, objRedSituation;
    [SerializeField] private float timeShowMark = 1f;
    [Header("ArrowHand")]
    [SerializeField] private GameObject arrowHand;//template, one copy per busy soldier
    /// <summary>
    /// Each clone is created on its soldier's first hand and reused after that; hiding only
    /// deactivates it and never removes it.
    /// </summary>
    private Dictionary<Solider, GameObject> arrows = new Dictionary<Solider, GameObject>();

    public static MarksManager Instance
    {
        get
        {
            if (_refrence == null)
            {
                _refrence = FindObjectOfType<MarksManager>();
            }
            return _refrence;
        }
    }

    private void Awake()
    {
        _refrence = this;
    }

    private void Update()//a soldier whose task was called off (his car was reported) is free too
    {
        // Runs over all hands every frame and only hides them; ActiveArrowHand shows one again.
        foreach (KeyValuePair<Solider, GameObject> arrow in arrows)
        {
            if (!arrow.Key.IsBusy())
            {
                arrow.Value.SetActive(false);
            }
        }
    }

    #region LoadingManagerFunctions
    public void LoadingBeforeLoadGame()
    {
        // The template itself stays hidden; only its clones are ever shown.
        arrowHand.SetActive(false);
        DeActiveMarks();
    }
    public void LoadingBeforeLoadCity()
    {
    }
    public void LoadingBeforeStartGame()
    {
        DeactivrAllArrows();
    }
    public void LoadingBeforeEndGame()
    {
        DeActiveMarks();
        DeactivrAllArrows();
    }
    #endregion

    #region Marks
    public void ActiveObjectTrue(Vector3 _pos)
    {
        StartCoroutine(ShowMark(objTrue, _pos));
    }
    public void ActiveObjFalse(Vector3 _pos)
    {
        StartCoroutine(ShowMark(objFalse, _pos));
    }
    public void ActiveObjectConfirmation(Vector3 _pos)
    {
        StartCoroutine(ShowMark(objConfirmation, _pos));
    }
    public void ActiveObjectTroubled(Vector3 _pos)
    {
        StartCoroutine(ShowMark(objTroubled, _pos));
    }
    public void ActiveObjectRedSitution(Vector3 _pos)
    {
        StartCoroutine(ShowMark(objRedSituation, _pos));
    }
    /// <summary>
    /// Each mark is a single object, so a second call for the same mark moves the one that is
    /// already shown.
    /// </summary>
    private IEnumerator ShowMark(GameObject _obj, Vector3 _pos)
    {
        _obj.transform.position = _pos;
        _obj.SetActive(true);
        yield return new WaitForSeconds(timeShowMark);
        _obj.SetActive(false);
    }
    private void DeActiveMarks()
    {
        objTrue.SetActive(false);
        objFalse.SetActive(false);
        objConfirmation.SetActive(false);
        objTroubled.SetActive(false);
        objRedSituation.SetActive(false);
    }
    #endregion

    #region ArrowHand
    public void ActiveArrowHand(Vector3 _pos)
    {
        // The soldier is found from the position, so a later call at that soldier's spot reaches
        // the same hand. For example, a point nearer the dog than the other two soldiers targets
        // the dog's hand.
        Solider solider = SoliderAt(_pos);
        if (!arrows.ContainsKey(solider))
        {
            arrows[solider] = Instantiate(arrowHand, transform);
        }
        arrows[solider].transform.position = _pos;
        arrows[solider].SetActive(true);
    }
    public void DeActiveArrowHand(Vector3 _pos)
    {
        // Nothing happens if that soldier has no hand yet.
        if (arrows.TryGetValue(SoliderAt(_pos), out GameObject arrow))
        {
            arrow.SetActive(false);
        }
    }
    private Solider SoliderAt(Vector3 _pos)//the callers name a busy soldier by where he is now
    {
        SoliderManager soliders = SoliderManager.Instance;
        Solider nearest = null;
        // Only the trunk checker, the inquiry soldier and the dog are candidates. A later one
        // replaces the current pick only when it is strictly closer, so ties keep the earlier one.
        foreach (Solider solider in new[] { soliders.ReturnSoliderCheckTrunk(), soliders.ReturnSoliderInquire(), soliders.ReturnDog() })
        {
            if (nearest == null || Vector2.Distance(solider.ReturnPos(), _pos) < Vector2.Distance(nearest.ReturnPos(), _pos))
            {
                nearest = solider;
            }
        }
        return nearest;
    }
    public void DeactivrAllArrows()
    {
        foreach (GameObject arrow in arrows.Values)
        {
            arrow.SetActive(false);
        }
    }
    #endregion
}
