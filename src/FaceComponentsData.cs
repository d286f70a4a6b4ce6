/*
 * Defines an asset, made from the Person Data/FaceComponents menu, that lists the parts of a
 * female or male face. Each part entry carries its type, the sprites to choose from by index, and
 * a default offset. The flag changeByOffset says whether that default offset is to be used.
 */
using System.Collections.Generic;
using UnityEngine;



[CreateAssetMenu(menuName = "Person Data/FaceComponents")]
public class FaceComponentsData : ScriptableObject
{
    #region ComponentFace
    [System.Serializable]
    public class ComponentFace
    {
        public string name;

        public  TypeComponentFace typeComponentFace;
        public  bool changeByOffset;
        public Vector3 offset;

        [System.Serializable]
        public class Info
        {
            public  Sprite Sprite;
        }

        public  List<Info> infos;

        private void OnValidate()
        {
            name = typeComponentFace.ToString();
        }
    }
    #endregion

    public enum TypeFaceData
    {
        Female,
        Male
    }

    public TypeFaceData typeFace;
    public List<ComponentFace> infoComponentFace;

    public void SetAssembleAndDataPerson(Dataset_Person _dataPerson)
    {
    }
}
