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
    private List<GameObject> arrows = new List<GameObject>();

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

    #region LoadingManagerFunctions
    public void LoadingBeforeLoadGame()
    {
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
        GameObject arrow = null;
        for (int i = arrows.Count - 1; i >= 0; i--)
        {
            if (arrows[i].activeSelf && arrows[i].transform.position == _pos)
            {
                return;
            }
            if (!arrows[i].activeSelf)
            {
                arrow = arrows[i];
            }
        }
        if (arrow == null)
        {
            arrow = Instantiate(arrowHand, transform);
            arrows.Add(arrow);
        }
        arrow.transform.position = _pos;
        arrow.SetActive(true);
    }
    public void DeActiveArrowHand(Vector3 _pos)//the soldier may have walked on since his arrow was shown: hide the nearest
    {
        GameObject nearest = null;
        for (int i = arrows.Count - 1; i >= 0; i--)
        {
            if (arrows[i].activeSelf && (nearest == null || Vector2.Distance(arrows[i].transform.position, _pos) < Vector2.Distance(nearest.transform.position, _pos)))
            {
                nearest = arrows[i];
            }
        }
        if (nearest != null)
        {
            nearest.SetActive(false);
        }
    }
    public void DeactivrAllArrows()
    {
        for (int i = arrows.Count - 1; i >= 0; i--)
        {
            arrows[i].SetActive(false);
        }
    }
    #endregion
}
