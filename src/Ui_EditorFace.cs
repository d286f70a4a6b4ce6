/*
 * Hides the panel and resets both face assemblers before play, then shows it when face components
 * arrive, one set per side; person data reaches both sides, the second through its corrupted path.
 */
using UnityEngine;

public class Ui_EditorFace : MonoBehaviour
{
    [Header("Correct")]
    [SerializeField] private AssembleFace assembleCorrectFace;
    [Header("Corrupted")]
    [SerializeField] private AssembleFace assembleCorruptedFace;

    public void LoadingBeforeStartGame()
    {
        // Hidden first so the panel stays off until SetInformationComponentFace shows it.
        SetActive(false);
        assembleCorrectFace.LoadingBeforeStartGame();
        assembleCorruptedFace.LoadingBeforeStartGame();
    }

    public void LoadingBeforeEndGame()
    {
    }
    public void SetActive(bool _bool)
    {
        gameObject.SetActive(_bool);
    }

    public void SetInformationComponentFace(MakeFace.ComponentFace _correctFace, MakeFace.ComponentFace _corruptedFace)
    {
        SetActive(true);
        assembleCorrectFace.MakeFace(_correctFace);
        assembleCorruptedFace.MakeFace(_corruptedFace);
    }

    public void SetDataItem(Dataset_Person _person)
    {
        // Does not show the panel; both sides get the same person.
        assembleCorrectFace.MakeData(_person);
        assembleCorruptedFace.MakeDataCorrupted(_person);
    }
}
