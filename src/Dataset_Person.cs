/*
 * Person asset that describes a face and a name, each part with an optional corrupted alternative.
 * In the editor, OnValidate keeps each face entry's label and hint in step with the linked
 * FaceComponentsData. A context-menu command resets all offsets.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


[CreateAssetMenu(menuName = "Dataset/Person")]
public class Dataset_Person : ScriptableObject
{
    public FaceComponentsData dataComponentFace;
    public DataName dataName;

    [Serializable]
    public class FaceDataFromFront{
        [Serializable]
        public class Info{
            public string name;
            
            public TypeComponentFace typeComponentFace;
            public string indexCorrectHint;
            public int indexCorrect;
            
            public bool Iscorrupted;
            public int indexCurrpted;


            public bool changeColor;
            public Color color;

            public bool changeOffset;
            public Vector3 offset;

            public bool changeOffsetCorrupted;
            public Vector3 offsetCorrupted;

        }
        public List<Info> infoFace;
    }
    public FaceDataFromFront indexFaces;
    
    
    [Serializable]
    public class DataName{
        public string FirstName;
        public bool IsCorruptedFirstName;
        public string corruptedFirstName;
        public string LastName;
        public bool IsCorupptedLastName;
        public string corruptedLastName;
    }

    /// <summary>
    /// Editor callback; it does nothing until a FaceComponentsData is assigned.
    /// </summary>
    private void OnValidate()
    {
        if (dataComponentFace == null)
        {
            return;
        }

        
        // Labels each entry with its component type so the inspector list is readable.
        for (int i = indexFaces.infoFace.Count-1; i >= 0; i--)
        {
            indexFaces.infoFace[i].name = indexFaces.infoFace[i].typeComponentFace.ToString();
        }

        // The hint is the option count for the matching component type, so five infos give "5".
        // Because the loop runs downward, when several entries match, the one earliest in
        // infoComponentFace is written last and kept.
        for (int j = indexFaces.infoFace.Count - 1; j >= 0; j--)
        {
            for (int o = dataComponentFace.infoComponentFace.Count - 1; o >= 0; o--)
            {
                if (indexFaces.infoFace[j].typeComponentFace == dataComponentFace.infoComponentFace[o].typeComponentFace)
                {
                    indexFaces.infoFace[j].indexCorrectHint = dataComponentFace.infoComponentFace[o].infos.Count.ToString();
                    
                }
            }
        }
    }
    /// <summary>
    /// Appears in the asset's inspector context menu and clears both offsets and both change flags
    /// on every face entry.
    /// </summary>
    [ContextMenu("DoZeroOffsets")]
    public void DoZeroOffsets()
    {
     for (int i = indexFaces.infoFace.Count-1; i >=0; i--)
    {
        indexFaces.infoFace[i].offset = Vector3.zero;
        indexFaces.infoFace[i].offsetCorrupted = Vector3.zero;
        indexFaces.infoFace[i].changeOffsetCorrupted = false;
        indexFaces.infoFace[i].changeOffset = false;

        
    } 
    }

    /// <summary>
    /// The face type comes from the linked face data, which must be assigned.
    /// </summary>
    public FaceComponentsData.TypeFaceData GetTypeGender()
    {
        return dataComponentFace.typeFace;
    }
}
