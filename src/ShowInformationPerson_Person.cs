/*
 * Shows the person as the player sees them. The face is built with MakeCorruptedFace, so it can
 * differ from the card's correct face. The female or male body view is activated to match the face
 * type. SetInformation hides both body views, shows the matching one, then plays the glass sound.
 * Start and end loading calls are passed on to both body views and the face assembler.
 */
using UnityEngine;
using static LantaLin.SpecialData.Sound;
public class ShowInformationPerson_Person : MonoBehaviour
{
    [SerializeField]
    private AssembleFace assembleFace;
    [SerializeField]
    private ShowInformationDriver_Person_female female;
    [SerializeField]
    private ShowInformationDriver_Person_Male male;

    [Header("Music")]
    public Sfx Sfx_Glass;

    public void LoadingBeforeStartGame()
    {
        female.LoadingBeforeStartGame();
        male.LoadingBeforeStartGame();
        assembleFace.LoadingBeforeStartGame();
    }
    public void LoadingBeforeEndGame()
    {
        female.LoadingBeforeEndGame();
        male.LoadingBeforeEndGame();
        assembleFace.LoadingBeforeEndGame();
    }

    public void SetInformation(Dataset_Person _dataPerson)
    {
        // Because both views are hidden first, a face type that is neither Female nor Male leaves
        // no body shown.
        female.SetActive(false);
        male.SetActive(false);
        MakeImagePerson(_dataPerson);

        if (_dataPerson.dataComponentFace.typeFace == FaceComponentsData.TypeFaceData.Female)
        {
            female.SetActive(true);
        }
        if (_dataPerson.dataComponentFace.typeFace == FaceComponentsData.TypeFaceData.Male)
        {
            male.SetActive(true);
        }
        
        // The Sfx enum value is cast because SoundController.Play takes an int.
        Dalsaza.Client.Sound.SoundController.Instance.Play((int)Sfx_Glass);
    }

    public void MakeImagePerson(Dataset_Person _dataPerson)
    {
        assembleFace.MakeFace(MakeFace.Instance.MakeCorruptedFace(_dataPerson));
    }



}
