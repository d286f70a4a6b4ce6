/*
 * Fills the card shown for a selected person. AssembleFace puts together a face built from the
 * person's correct face data. The name goes to either the certificate card or the Melli card,
 * depending on the information type. SetInformation does two steps in order: it builds the image,
 * then sets up the card type. TransferInfoTypeCard hides both card objects before it shows one.
 * For any type other than driver or personBackSeat, both cards stay hidden.
 */
using UnityEngine;
using UnityEngine.UI;
public class ShowInformationPerson_Card : MonoBehaviour
{
    [SerializeField]
    private Text firstNameCertificate;
    [SerializeField]
    private Text lastNameCertificate;
    [SerializeField]
    private Text firstNameMelliCard;
    [SerializeField]
    private Text lastNameMeliCard;
    [SerializeField]
    private AssembleFace assembleFace;
    [SerializeField]
    private GameObject objMelliCard;
    [SerializeField]
    private GameObject objCertificateCard;
    private ShowInformation.TypeShowInformation typeInfo;

    public void LoadingBeforeStartGame()
    {
        assembleFace.LoadingBeforeStartGame();
    }

    public void SetInformation(Dataset_Person _dataPerson, Dataset_Person.FaceDataFromFront _faceComponentData, Dataset_Person.DataName _dataName, ShowInformation.TypeShowInformation _typeInfo)
    {
        MakeImageCard(_dataPerson);
        SetInfoTypeCard(_dataName, _typeInfo);
    }

    public void MakeImageCard(Dataset_Person _dataPerson)
    {
        // The card uses MakeCorrectFace, while ShowInformationPerson_Person uses MakeCorruptedFace
        // for the same person, so the two faces can differ.
        assembleFace.MakeFace(MakeFace.Instance.MakeCorrectFace(_dataPerson));
    }
    public void SetNameCertificate(Dataset_Person.DataName _dataName)
    {
        firstNameCertificate.text = _dataName.FirstName;
        lastNameCertificate.text = _dataName.LastName;
    }
    public void SetNameMelliCard(Dataset_Person.DataName _dataName)
    {
        firstNameMelliCard.text = _dataName.FirstName;
        lastNameMeliCard.text = _dataName.LastName;
    }

    public void SetInfoTypeCard(Dataset_Person.DataName _dataName, ShowInformation.TypeShowInformation _typeInfo)
    {
        this.typeInfo = _typeInfo;
        TransferInfoTypeCard(_dataName, _typeInfo);
    }

    public void TransferInfoTypeCard(Dataset_Person.DataName _dataName, ShowInformation.TypeShowInformation _typeInfo)
    {
        // Both cards are hidden first, so a card left over from the previous person never stays
        // visible when the type changes.
        SetActiveObjCertificateCard(false);
        SetActiveObjMelliCard(false);
        if (_typeInfo == ShowInformation.TypeShowInformation.driver)
        {
            SetNameCertificate(_dataName);
            // The name is written before the card object is activated, so the card never appears
            // with the previous person's name.
            SetActiveObjCertificateCard(true);
        }
        else if (_typeInfo == ShowInformation.TypeShowInformation.personBackSeat)
        {
            SetNameMelliCard(_dataName);
            SetActiveObjMelliCard(true);
        }
    }

    public void SetActiveObjMelliCard(bool _bool)
    {
        objMelliCard.SetActive(_bool);
    }
    public void SetActiveObjCertificateCard(bool _bool)
    {
        objCertificateCard.SetActive(_bool);
    }
}
