using static LantaLin.SpecialData.Sound;
using UnityEngine;
/// <summary>
/// Marking the class serializable lets Unity save an instance held in a serialized field.
/// </summary>
[System.Serializable]
public class InfoDialog
{
    public Dialogs hi;
    public Dialogs accept;
    public Dialogs reject;
    public Dialogs stayRedSituation;
    public Dialogs escapeRedSituation;
    public Dialogs angryAndLeft;
}
