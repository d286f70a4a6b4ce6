/*
 * Lets the player step a section's IndexLevel down or up with two buttons. Each step clamps the
 * index to the levels list, writes the zero-based index to the text field, and then raises
 * a_OnClickLow or a_OnClickAdd. SetInformation must be called before either button is used,
 * because both handlers read sectionLevels.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ChoiceIndexLevel : MonoBehaviour
{
    [SerializeField]
    private Clickable_Ui low_Botton;

    [SerializeField]
    private Clickable_Ui add_Botton;

    [SerializeField]
    private Text text;

    private MetaLevels.SectionLevels sectionLevels;

    public event Action a_OnClickAdd;

    public event Action a_OnClickLow;

    public void LoadingBeforeStartMenu()
    {
        low_Botton.a_onClick += LowSection;
        add_Botton.a_onClick += AddSection;
    }

    public void LoadingBeforeEndMenu()
    {
        low_Botton.a_onClick -= LowSection;
        add_Botton.a_onClick -= AddSection;
    }

    public void SetInformation(MetaLevels.SectionLevels _sectionLevel)
    {
        sectionLevels = _sectionLevel;
        SetText(_sectionLevel.IndexLevel.ToString());
    }

    /// <summary>
    /// Marks every level before the current index as finished, then steps and clamps. With 5 levels
    /// and IndexLevel 4, levels 0 to 3 are marked, the index goes to 5, and it is clamped back to
    /// 4.
    /// </summary>
    public void AddSection()
    {
        for (int i = 0; i < sectionLevels.IndexLevel; i++)
        {
            sectionLevels.levels[i].finished = true;
        }
        sectionLevels.IndexLevel++;
        if (sectionLevels.IndexLevel >= sectionLevels.levels.Count)
        {
            sectionLevels.IndexLevel = sectionLevels.levels.Count - 1;
        }
        SetText(sectionLevels.IndexLevel.ToString());
        if (a_OnClickAdd != null)
        {
            a_OnClickAdd();
        }
    }

    /// <summary>
    /// From 0 the index goes to -1 and is clamped back to 0; the text is rewritten and the event
    /// still fires with no change.
    /// </summary>
    public void LowSection()
    {
        sectionLevels.IndexLevel--;
        if (sectionLevels.IndexLevel <= -1)
        {
            sectionLevels.IndexLevel = 0;
        }
        SetText(sectionLevels.IndexLevel.ToString());
        if (a_OnClickLow != null)
        {
            a_OnClickLow();
        }
    }

    public void SetText(string _text)
    {
        text.text = _text;
    }
}
