/*
 * Selectable level button that holds one level's data, its DataCity and its index, and reports all
 * three through a_onClick when clicked. LoadingBeforeStartMenu wires whichever of the two click
 * sources is assigned and clears Used. SetInformation fills in the data and sets Used.
 * LoadingBeforeEndGame unwires the clicks.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class Level : MonoBehaviour
{
    [SerializeField] private Clickable_Ui button;
    [SerializeField] private Text txt;
    [SerializeField] private Clickable clickable;
    [SerializeField] private MetaLevels.SectionLevels.Level dataLevel;
    [SerializeField] private DataCity dataCity;
    [SerializeField] private TextMesh textMesh;
    [SerializeField] private int indexLevel;
    /// <summary>
    /// True only after SetInformation has run since the last LoadingBeforeStartMenu; ReturnUsed
    /// exposes it.
    /// </summary>
    bool Used;
    public event System.Action<MetaLevels.SectionLevels.Level, DataCity, int> a_onClick;

    public void LoadingBeforeStartMenu()
    {
        if (clickable != null)
        {
            clickable.a_OnClickUp += OnClick;
        }
        if (button != null)
        {
            button.a_onClick += OnClick;
        }
        Used = false;
    }
    public void LoadingBeforeEndGame()
    {
        if (clickable != null)
        {
            clickable.a_OnClickUp -= OnClick;
        }
        if (button != null)
        {
            button.a_onClick -= OnClick;
        }
    }
    public void SetActive(bool _bool)
    {
        gameObject.SetActive(_bool);
    }

    public void SetPosition(Vector3 _pos)
    {
        transform.position = _pos;
    }

    public void SetInformation(MetaLevels.SectionLevels.Level _dataLevel, DataCity _dataCity, int _indexLevel)
    {
        dataLevel = _dataLevel;
        dataCity = _dataCity;

        indexLevel = _indexLevel;
        Used = true;
    }

    public void OnClick()
    {
        // Before SetInformation is called, this passes the serialized inspector values.
        a_onClick?.Invoke(dataLevel, dataCity, indexLevel);
    }

    public void SetTextMesh(string _text)
    {
        // Either text target may be missing; the text goes to each one that is assigned.
        if (textMesh != null)
        {
            textMesh.text = _text;
        }
        if (txt != null)
        {
            txt.text = _text;
        }
    }
    public bool ReturnUsed()
    {
        return Used;
    }
}
