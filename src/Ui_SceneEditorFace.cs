/*
 * Passes face-editor data from the scene to its Ui_EditorFace, either as a correct and corrupted
 * MakeFace.ComponentFace pair or as a Dataset_Person.
 */
using UnityEngine;

public class Ui_SceneEditorFace : MonoBehaviour
{
    [SerializeField]
    private Ui_EditorFace ui_EditorFace;

    #region SetData

     public void SetInformationForEditor(MakeFace.ComponentFace _correctFace , MakeFace.ComponentFace _corruptedFace)
     {
        ui_EditorFace.SetInformationComponentFace(_correctFace, _corruptedFace);

     }
    public void  SetData(Dataset_Person _person)
    {
        ui_EditorFace.SetDataItem(_person);
    }

    #endregion


}
