/*
 * Builds two descriptions of a person's face, a correct one and a corrupted one, by filling the
 * slots of correctFace and corruptedFace. The data comes from the person's component catalogue in
 * dataComponentFace and from the per-part choices in indexFaces. Each build first clears its slots
 * to no sprite, white and zero position. It then matches slots, catalogue entries and choices by
 * TypeComponentFace, picks a sprite by index, and sets a color and a position through a chain of
 * offset fallbacks. Last, it derives the closed-eye slot from the Eyes choice. The builders return
 * the same two field objects every time, so a later build overwrites what earlier callers hold.
 * The editor entry points send the built faces, or the person for SetData, to a scene editor UI
 * and to Ui.Instance when they are present.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MakeFace : MonoBehaviour
{
   
     /// <summary>
     /// Cached instance, filled lazily by Instance through a scene search; nothing else in this
     /// class assigns it.
     /// </summary>
     private static MakeFace _refrence;
    /// <summary>
    /// Optional editor screen; when it is null, the editor entry points skip it.
    /// </summary>
    public Ui_SceneEditorFace ui_SceneEditorFace;
    #region ComponentFace
    /// <summary>
    /// Slot list read by AssembleFace.MakeFace: each Info's sprite, color and pos are applied to
    /// the image with the same type.
    /// </summary>
    [System.Serializable]
    public class ComponentFace
    {

        [System.Serializable]
        public class Info
        {
            public string name;

            [SerializeField]  public TypeComponentFace typeComponentFace;
            [SerializeField] public Sprite sprite;
            [SerializeField] public Color color;
            /// <summary>
            /// Goes to the part's pivot setter in AssembleFace, not to its localPosition.
            /// </summary>
            [SerializeField] public Vector3 pos;
        }

        public List<Info> infos;
    }
#endregion
    /// <summary>
    /// Output buffers reused by every build. Their slot list and types come from the inspector, and
    /// the builders only rewrite each slot's sprite, color and pos.
    /// </summary>
    public ComponentFace correctFace;
    public ComponentFace corruptedFace;


    #region Singleton
    public static MakeFace Instance
    {
        get
        {
            if (_refrence == null)
            {
                _refrence = FindObjectOfType<MakeFace>();
            }

            return _refrence;
        }
    }
    #endregion

    /// <summary>
    /// Each target gets both faces. When both targets exist, the builders run twice, and because
    /// they return these same two fields, both targets end up referring to the faces from the
    /// second run.
    /// </summary>
    public void SetInformationForMakeCorrectFaceAndCorruptedFaceForEditor(Dataset_Person _person)
    {
        if(ui_SceneEditorFace != null)
        {
            ui_SceneEditorFace.SetInformationForEditor(MakeCorrectFace(_person), MakeCorruptedFace(_person));
        }

        if(Ui.Instance != null)
        {
            Ui.Instance.SetInformationForEditor(MakeCorrectFace(_person), MakeCorruptedFace(_person));
        }
    }

    /// <summary>
    /// Hands the person to SetData on each target that is present, with the same null checks as
    /// above.
    /// </summary>
    public void SetDataOffset(Dataset_Person _person)
    {
        if (ui_SceneEditorFace != null)
        {
            ui_SceneEditorFace.SetData(_person);
        }

        if (Ui.Instance != null)
        {
            Ui.Instance.SetData(_person);
           
        }
    }
   

    /// <summary>
    /// Three nested matches by type: the output slot, the person's catalogue entry that holds the
    /// sprites, and the person's choice, which gives the index, color and offset.
    /// </summary>
    public ComponentFace MakeCorrectFace(Dataset_Person _dataPerson)
    {
        // Clearing first means a slot with no usable choice ends with a null sprite, which
        // AssembleFace.MakeFace leaves disabled, instead of keeping the previous person's part.
        EmptyAllCorrectFace();
        for(int i = correctFace.infos.Count - 1; i >= 0; i--)
        {
            for (int j = _dataPerson.dataComponentFace.infoComponentFace.Count-1; j >= 0; j--)
            {
                if (correctFace.infos[i].typeComponentFace == _dataPerson.dataComponentFace.infoComponentFace[j].typeComponentFace)
                {
                    // A catalogue entry without sprites is skipped, so its slot stays cleared.
                    if (_dataPerson.dataComponentFace.infoComponentFace[j].infos.Count > 0)
                    for (int k = _dataPerson.indexFaces.infoFace.Count-1; k >=0; k--)
                        {
                            if (_dataPerson.indexFaces.infoFace[k].typeComponentFace ==_dataPerson.dataComponentFace.infoComponentFace[j].typeComponentFace)
                            {
                                // -1 marks that no sprite is chosen; any other value must be a
                                // valid index into this catalogue entry's infos.
                                if (_dataPerson.indexFaces.infoFace[k].indexCorrect != -1)
                                {
                                  

                                    // Example: indexCorrect 2 takes infos[2].Sprite from the
                                    // catalogue entry of the same type. Because k runs downward,
                                    // when several choices share a type the lowest-indexed one is
                                    // written last and wins.
                                    correctFace.infos[i].sprite = _dataPerson.dataComponentFace.infoComponentFace[j].infos[_dataPerson.indexFaces.infoFace[k].indexCorrect].Sprite;

                                    // Without changeColor the part is shown untinted, in white.
                                    if(_dataPerson.indexFaces.infoFace[k].changeColor == true)
                                    {
                                        correctFace.infos[i].color = _dataPerson.indexFaces.infoFace[k].color;
                                    }
                                    else
                                    {
                                        correctFace.infos[i].color = Color.white;
                                    }
                                    // With changeOffset on, the choice's own offset is used even
                                    // if it is zero. With it off, the catalogue's offset applies
                                    // only if its changeByOffset is set; otherwise pos stays at
                                    // the cleared zero.
                                    if(_dataPerson.indexFaces.infoFace[k].changeOffset == false)
                                    {
                                        if(_dataPerson.dataComponentFace.infoComponentFace[j].changeByOffset == true)
                                        {
                                            correctFace.infos[i].pos = _dataPerson.dataComponentFace.infoComponentFace[j].offset;
                                        }
                                    }
                                    else
                                    {
                                        correctFace.infos[i].pos = _dataPerson.indexFaces.infoFace[k].offset;
                                    }
                                
                                    
                                }
                            }
                        }
                }
            }
        }

        // Runs last so the closed-eye slot can take its sprite from the Eyes choice, replacing
        // what the main pass put there.
        SetImageClosedEye_Correct(_dataPerson);
        return correctFace;
    }
    /// <summary>
    /// Same matching as MakeCorrectFace, with two differences: a choice marked Iscorrupted uses its
    /// corrupted index and offset, and a zero offset falls back to the catalogue default.
    /// </summary>
    public ComponentFace MakeCorruptedFace(Dataset_Person _person)
    {
        EmptyAllCorruptedFace();
        for (int i = corruptedFace.infos.Count - 1; i >= 0; i--)
        {
            for (int j = _person.dataComponentFace.infoComponentFace.Count - 1; j >= 0; j--)
            {
                if (corruptedFace.infos[i].typeComponentFace == _person.dataComponentFace.infoComponentFace[j].typeComponentFace)
                {
                    if (_person.dataComponentFace.infoComponentFace[j].infos.Count > 0)
                    {
                        // Set up once per catalogue match and carried across the k loop, so a
                        // choice that does not match, or has index -1, keeps whatever an earlier
                        // matching choice set.
                        Sprite sprite = null;
                        Color color = Color.white;
                        Vector3 offset = Vector3.zero;
                        for (int k = _person.indexFaces.infoFace.Count - 1; k >= 0; k--)
                        {
                            if (corruptedFace.infos[i].typeComponentFace == _person.indexFaces.infoFace[k].typeComponentFace)
                            {
                                // Corrupted choices draw their sprite from indexCurrpted;
                                // uncorrupted ones go to the correct-index branch below.
                                if(_person.indexFaces.infoFace[k].Iscorrupted == true)
                                {
                                    
                                    if (_person.indexFaces.infoFace[k].indexCurrpted != -1)
                                    {
                                        sprite = _person.dataComponentFace.infoComponentFace[j].infos[_person.indexFaces.infoFace[k].indexCurrpted].Sprite;
                                        if (_person.indexFaces.infoFace[k].changeColor == true)
                                        {
                                            color = _person.indexFaces.infoFace[k].color;
                                        }
                                        else
                                        {
                                            color = Color.white;
                                        }
                                        // Offset order for a corrupted choice: with
                                        // changeOffsetCorrupted on, a non-zero offsetCorrupted
                                        // wins, or else the catalogue offset applies if
                                        // changeByOffset is set. With it off, a zero offset gives
                                        // the catalogue offset if changeByOffset is set, and a
                                        // non-zero offset is used only when changeOffset is on.
                                        // Example: changeOffsetCorrupted on, offsetCorrupted zero,
                                        // and a catalogue offset of (0, 5, 0) with changeByOffset
                                        // set give (0, 5, 0).
                                        if(_person.indexFaces.infoFace[k].changeOffsetCorrupted == true)
                                        {
                                            if(_person.indexFaces.infoFace[k].offsetCorrupted == Vector3.zero)
                                            {
                                                if (_person.dataComponentFace.infoComponentFace[j].changeByOffset == true)
                                                {
                                                    offset = _person.dataComponentFace.infoComponentFace[j].offset;
                                                }
                                            }
                                            else
                                            {
                                                offset = _person.indexFaces.infoFace[k].offsetCorrupted;
                                            }
                                        }
                                        else
                                        {
                                            if(_person.indexFaces.infoFace[k].offset == Vector3.zero)
                                            {
                                                if (_person.dataComponentFace.infoComponentFace[j].changeByOffset == true)
                                                {
                                                    offset = _person.dataComponentFace.infoComponentFace[j].offset;
                                                }
                                            }
                                            else
                                            if (_person.indexFaces.infoFace[k].changeOffset == true)
                                            {
                                                offset = _person.indexFaces.infoFace[k].offset;
                                            }
                                        }
                                        

                                    }
                                }
                                else
                                {
                                    // An uncorrupted choice shows its correct sprite inside the
                                    // corrupted face, so only the parts marked corrupted differ
                                    // between the two faces.
                                    if (_person.indexFaces.infoFace[k].indexCorrect != -1)
                                    {
                                        sprite = _person.dataComponentFace.infoComponentFace[j].infos[_person.indexFaces.infoFace[k].indexCorrect].Sprite;
                                        if (_person.indexFaces.infoFace[k].changeColor == true)
                                        {
                                            color = _person.indexFaces.infoFace[k].color;
                                        }
                                        else
                                        {
                                            color = Color.white;
                                        }
                                        // Unlike MakeCorrectFace, a zero offset here falls back to
                                        // the catalogue offset when changeByOffset is set, instead
                                        // of staying zero.
                                        if (_person.indexFaces.infoFace[k].changeOffset == true)
                                        {
                                            if (_person.indexFaces.infoFace[k].offset == Vector3.zero)
                                            {
                                                if (_person.dataComponentFace.infoComponentFace[j].changeByOffset == true)
                                                {
                                                    offset = _person.dataComponentFace.infoComponentFace[j].offset;
                                                }
                                            }
                                            else
                                            {
                                                offset = _person.indexFaces.infoFace[k].offset;
                                            }
                                        }
                                        else
                                        {
                                            // With changeOffset off, only the catalogue offset can
                                            // apply, and only when the choice's offset is zero; a
                                            // non-zero offset leaves the position at zero.
                                            if (_person.indexFaces.infoFace[k].offset == Vector3.zero)
                                            {
                                                if (_person.dataComponentFace.infoComponentFace[j].changeByOffset == true)
                                                {
                                                    offset = _person.dataComponentFace.infoComponentFace[j].offset;
                                                }
                                            }
                                            else
                                            if (_person.indexFaces.infoFace[k].changeOffset == true)
                                            {
                                                offset = _person.indexFaces.infoFace[k].offset;
                                            }

                                            
                                        }
                                    }
                                }
                    
                            }

                                // Written on every k pass, so the slot ends with the values held
                                // after the last pass. These are the ones set by the
                                // lowest-indexed matching choice, or null, white and zero if no
                                // choice set them.
                                corruptedFace.infos[i].sprite = sprite;
                                corruptedFace.infos[i].color = color;
                            corruptedFace.infos[i].pos = offset;

                        }
                    }
                }
            }
        }
        SetImageClosedEye_Corrupted(_person);
        return corruptedFace;
    }


    /// <summary>
    /// Resets each slot to no sprite, opaque white and zero position, so MakeCorrectFace starts
    /// from a blank face while the slots keep their types.
    /// </summary>
    public void EmptyAllCorrectFace()
    {
        for(int i = correctFace.infos.Count-1; i >= 0; i--)
        {
            correctFace.infos[i].sprite = null;
            correctFace.infos[i].color = Color.white;
            correctFace.infos[i].color.a = 1;
            correctFace.infos[i].pos = Vector3.zero;
        }
    }
    /// <summary>
    /// Same reset for the corrupted slots, run at the start of MakeCorruptedFace.
    /// </summary>
    public void EmptyAllCorruptedFace()
    {
        for (int i = corruptedFace.infos.Count - 1; i >= 0; i--)
        {
            corruptedFace.infos[i].sprite = null;
            corruptedFace.infos[i].color = Color.white;
            corruptedFace.infos[i].color.a = 1;
            corruptedFace.infos[i].pos = Vector3.zero;
        }
    }


    /*
     set closed eyes for eyes
    */

    public void SetImageClosedEye_Correct(Dataset_Person _dataPerson)
    {
        // Takes the highest-indexed Eyes choice and uses its correct index to pick a sprite from
        // the ClosedEyes catalogue entry, so open and closed eyes are paired by index. Example:
        // Eyes indexCorrect 1 gives the ClosedEyes slot infos[1].Sprite, so that index must also
        // exist in the ClosedEyes list.
        for(int i = _dataPerson.indexFaces.infoFace.Count-1; i >= 0; i--)
        {
            if(_dataPerson.indexFaces.infoFace[i].typeComponentFace == TypeComponentFace.Eyes)
            {
                for(int k = correctFace.infos.Count-1; k >= 0; k--)
                {
                    if(correctFace.infos[k].typeComponentFace == TypeComponentFace.ClosedEyes)
                    {
                        for (int j = _dataPerson.dataComponentFace.infoComponentFace.Count - 1; j >= 0; j--)
                        {
                            if (_dataPerson.dataComponentFace.infoComponentFace[j].typeComponentFace == TypeComponentFace.ClosedEyes)
                            {
                                // Only the sprite changes; color and pos keep whatever the main
                                // pass gave the ClosedEyes slot.
                                if (_dataPerson.dataComponentFace.infoComponentFace[j].infos.Count > 0 && _dataPerson.indexFaces.infoFace[i].indexCorrect != -1)
                                {
                                    correctFace.infos[k].sprite = _dataPerson.dataComponentFace.infoComponentFace[j].infos[_dataPerson.indexFaces.infoFace[i].indexCorrect].Sprite;
                                }
                                // Returns after the first matching catalogue entry even when
                                // nothing was set, so only the highest-indexed Eyes choice is ever
                                // consulted.
                                return;
                            }
                        }

                    }
                }
               
            }
        }
    }
    /// <summary>
    /// Corrupted counterpart, scanning Eyes choices from the highest index. It writes the
    /// ClosedEyes slot's sprite, color and pos, using the corrupted index when Iscorrupted is set
    /// and the correct index otherwise.
    /// </summary>
    public void SetImageClosedEye_Corrupted(Dataset_Person _dataPerson)
    {
        for (int i = _dataPerson.indexFaces.infoFace.Count - 1; i >= 0; i--)
        {
            if (_dataPerson.indexFaces.infoFace[i].typeComponentFace == TypeComponentFace.Eyes)
            {
                for (int k = corruptedFace.infos.Count - 1; k >= 0; k--)
                {
                    if (corruptedFace.infos[k].typeComponentFace == TypeComponentFace.ClosedEyes)
                    {
                        // Fresh defaults for each slot match. Unlike the correct version, the
                        // slot's color and pos are replaced too, becoming white and zero unless
                        // set below.
                        Sprite sprite = null;
                        Color color = Color.white;
                        Vector3 offset = Vector3.zero;
                        for (int j = _dataPerson.dataComponentFace.infoComponentFace.Count - 1; j >= 0; j--)
                        {
                            if (_dataPerson.dataComponentFace.infoComponentFace[j].typeComponentFace == TypeComponentFace.ClosedEyes)
                            {
                                if (_dataPerson.dataComponentFace.infoComponentFace[j].infos.Count > 0)
                                {
                                    // A corrupted choice whose indexCurrpted is -1 leaves the
                                    // sprite null, hiding the closed eyes, rather than falling
                                    // back to the correct index.
                                    if(_dataPerson.indexFaces.infoFace[i].Iscorrupted == true)
                                    {
                                        if (_dataPerson.indexFaces.infoFace[i].indexCurrpted != -1)
                                        {
                                            sprite = _dataPerson.dataComponentFace.infoComponentFace[j].infos[_dataPerson.indexFaces.infoFace[i].indexCurrpted].Sprite;
                                        }
                                    }
                                    else if (_dataPerson.indexFaces.infoFace[i].indexCorrect != -1)
                                    {
                                        sprite = _dataPerson.dataComponentFace.infoComponentFace[j].infos[_dataPerson.indexFaces.infoFace[i].indexCorrect].Sprite;
                                    }


                                    // Color and offset come from the Eyes choice whichever index
                                    // supplied the sprite. Even for an uncorrupted choice, the
                                    // offset follows the corrupted-branch rules of
                                    // MakeCorruptedFace, using the ClosedEyes catalogue entry's
                                    // default.
                                    if(_dataPerson.indexFaces.infoFace[i].changeColor == true)
                                    {
                                        color = _dataPerson.indexFaces.infoFace[i].color;
                                    }
                                    if(_dataPerson.indexFaces.infoFace[i].changeOffsetCorrupted == true)
                                    {
                                        if(_dataPerson.indexFaces.infoFace[i].offsetCorrupted == Vector3.zero)
                                        {
                                            if (_dataPerson.dataComponentFace.infoComponentFace[j].changeByOffset == true)
                                            {
                                                offset = _dataPerson.dataComponentFace.infoComponentFace[j].offset;
                                            }
                                        }
                                        else
                                        {
                                            offset = _dataPerson.indexFaces.infoFace[i].offsetCorrupted;
                                        }
                                    }
                                    else
                                    {
                                        if(_dataPerson.indexFaces.infoFace[i].offset == Vector3.zero)
                                        {
                                            if (_dataPerson.dataComponentFace.infoComponentFace[j].changeByOffset == true)
                                            {
                                                offset = _dataPerson.dataComponentFace.infoComponentFace[j].offset;
                                            }
                                        }
                                        else
                                        if (_dataPerson.indexFaces.infoFace[i].changeOffset == true)
                                        {
                                            offset = _dataPerson.indexFaces.infoFace[i].offset;
                                        }
                                    }
                                    // After writing, the method returns, so a single Eyes choice
                                    // fills a single ClosedEyes slot.
                                    corruptedFace.infos[k].sprite = sprite;
                                    corruptedFace.infos[k].color = color;
                                    corruptedFace.infos[k].pos = offset;
                                    return;
                                }
                            }
                        }

                    }
                }

            }
        }
    }

}
