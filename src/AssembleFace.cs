/*
 * Shows a face on UI images and manages a set of clickable items laid over it. MakeFace clears
 * every image, then for each ItemFace it finds the info with the same TypeComponentFace. It sets
 * that image's sprite, tint and native size, zeroes its local position and passes the info's pos
 * to the part's pivot setter. MakeData and MakeDataCorrupted go the other way, copying each
 * image's current local position into a person's offset or offsetCorrupted. LoadingBeforeStartGame
 * subscribes OnClickItem to every clickable and LoadingBeforeEndGame unsubscribes it, so the two
 * are meant to be called in pairs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class AssembleFace : MonoBehaviour
{


    /// <summary>
    /// Cached instance. Awake sets it to whichever component woke last, and Instance falls back to
    /// a scene search while it is null.
    /// </summary>
    private static AssembleFace _refrence;
    [SerializeField] public FaceComponentsData faceComponents;
    [SerializeField] public ComponentFace componentFace;

    #region ComponentFace
    [System.Serializable]
    public class ComponentFace
    {


        [System.Serializable]
        public class ItemFace
        {
            public string name;

            [SerializeField] public TypeComponentFace typeComponentFace;

            [SerializeField] public ComponentOfFace componentOfFace;
            public Image image;
            public RectTransform tr;
            public Vector3 firstPos;

            private void OnValidate()
            {
                name = typeComponentFace.ToString();

            }
        }

        public List<ItemFace> itemFaces;
    }
    #endregion
    public List<ItemClickable> listItemClickables;
    private void OnValidate()
    {
        
        // Keeps each slot's inspector label equal to its type name whenever Unity validates this
        // component in the editor.
        for(int i = componentFace.itemFaces.Count - 1; i >= 0; i--)
        {

            componentFace.itemFaces[i].name = componentFace.itemFaces[i].typeComponentFace.ToString();
        }
        
    }
    public static AssembleFace Instance
    {
        get
        {
            if (_refrence == null)
            {
                _refrence = FindObjectOfType<AssembleFace>();
            }

            return _refrence;
        }
    }
    private void Awake()
    {
        _refrence = this;
    }

    public void LoadingBeforeStartGame()
    {
        SetFirstPoses();
        // Calling this again without LoadingBeforeEndGame in between adds OnClickItem a second
        // time, so every click would run it twice.
        SetOnClick_clickable(true);

        for (int i = listItemClickables.Count - 1; i >= 0; i--)
        {
            listItemClickables[i].LoadingBeforeStartGame();
        }
    }

    public void LoadingBeforeEndGame()
    {
        SetOnClick_clickable(false);
        for (int i = listItemClickables.Count - 1; i >= 0; i--)
        {
            listItemClickables[i].LoadingBeforeEndGame();
        }
    }


    [ContextMenu("SetFirstPose")]
    public void SetFirstPoses()
    {
        for(int i = componentFace.itemFaces.Count - 1; i >= 0; i--)
        {
            componentFace.itemFaces[i].firstPos =Vector3.zero;
        }
    }

    public void  MakeFace(MakeFace.ComponentFace _faceComponentData)
    {
        // Clearing first hides any part the new data gives no sprite, and also shows every
        // clickable again.
        EmptySprites();
        SetFirstPoses();
        for (int i = componentFace.itemFaces.Count - 1; i >= 0; i--)
        {
            for (int j = _faceComponentData.infos.Count - 1; j >= 0; j--)
            {
                // j runs downward, so when several infos share a type, the lowest-indexed one is
                // applied last and wins.
                if(componentFace.itemFaces[i].typeComponentFace == _faceComponentData.infos[j].typeComponentFace)
                {
                    // An info with a null sprite leaves the slot as EmptySprites left it, with no
                    // sprite and the image disabled.
                    if (_faceComponentData.infos[j].sprite != null)
                    {
                      
                            componentFace.itemFaces[i].image.enabled = true;
                        componentFace.itemFaces[i].image.sprite = _faceComponentData.infos[j].sprite;
                        
                        componentFace.itemFaces[i].image.color = _faceComponentData.infos[j].color;
                        // SetNativeSize resizes the rect to the sprite's pixel size, so each part
                        // keeps its source proportions.
                        componentFace.itemFaces[i].image.SetNativeSize();
                        // The position is reset here and the stored pos goes to the pivot instead,
                        // so a part's placement is carried by its pivot rather than by
                        // localPosition.
                        componentFace.itemFaces[i].tr.localPosition = Vector3.zero;
                       
                        componentFace.itemFaces[i].componentOfFace.SetPivot(_faceComponentData.infos[j].pos);
                    }
                }
            }

        }
    }
    /// <summary>
    /// Copies each image's live localPosition into the matching offset entry. Any move made since
    /// MakeFace zeroed it is what gets stored, and when types repeat, the lowest-indexed image
    /// wins.
    /// </summary>
    public void MakeData(Dataset_Person _faceComponentData)
    {
        
        for (int i = _faceComponentData.indexFaces.infoFace.Count - 1; i >= 0; i--)
        {
            for (int j = componentFace.itemFaces.Count - 1; j >= 0; j--)
            {
                if (_faceComponentData.indexFaces.infoFace[i].typeComponentFace == componentFace.itemFaces[j].typeComponentFace)
                {
                  
                    _faceComponentData.indexFaces.infoFace[i].offset = componentFace.itemFaces[j].tr.localPosition;


                    
                }
            }

        }
    }

    /// <summary>
    /// Same matching as MakeData but fills offsetCorrupted, so the corrupted layout is recorded
    /// apart from the correct one.
    /// </summary>
    public void MakeDataCorrupted(Dataset_Person _faceComponentData)
    {

        for (int i = _faceComponentData.indexFaces.infoFace.Count - 1; i >= 0; i--)
        {
            for (int j = componentFace.itemFaces.Count - 1; j >= 0; j--)
            {
                if (_faceComponentData.indexFaces.infoFace[i].typeComponentFace == componentFace.itemFaces[j].typeComponentFace)
                {

                    _faceComponentData.indexFaces.infoFace[i].offsetCorrupted = componentFace.itemFaces[j].tr.localPosition;



                }
            }

        }
    }




    public void EmptySprites()
    {
        for (int i = componentFace.itemFaces.Count - 1; i >= 0; i--)
        {
            componentFace.itemFaces[i].image.sprite = null;
            componentFace.itemFaces[i].image.enabled = false;


        }

        // Shows every clickable again, undoing any hiding done by OnClickItem on the previous
        // face.
        for (int i = listItemClickables.Count - 1; i >= 0; i--)
        {
            listItemClickables[i].SetActive(true);
        }
    }


    /// <summary>
    /// Needs Camera.main to exist. The result is a world position on the canvas rectangle's plane,
    /// usable for placing a UI element over a world object.
    /// </summary>
    public Vector3 worldToUISpace(Canvas parentCanvas, Vector3 worldPos)
    {
        //Convert the world for screen point so that it can be used with ScreenPointToLocalPointInRectangle function
        Vector3 screenPos = Camera.main.WorldToScreenPoint(worldPos);
        Vector2 movePos;

        //Convert the screenpoint to ui rectangle local point
        RectTransformUtility.ScreenPointToLocalPointInRectangle(parentCanvas.transform as RectTransform, screenPos, parentCanvas.worldCamera, out movePos);

        //Convert the local point to world point
      return  parentCanvas.transform.TransformPoint(movePos);
    }




    /// <summary>
    /// The same method group is added or removed, so a removal only cancels a subscription that
    /// this method made.
    /// </summary>
    public void SetOnClick_clickable(bool _add)
    {
        for (int i = listItemClickables.Count - 1; i >= 0; i--)
        {
            if(_add)
            listItemClickables[i].a_OnClick += OnClickItem;
            else
                listItemClickables[i].a_OnClick -= OnClickItem;
        }
    }

    public void OnClickItem(ItemClickable _itemClickable)
    {
        // Hides the clicked item until EmptySprites or LoadingBeforeStartGame shows it again.
        _itemClickable.SetActive(false);
    }

}
