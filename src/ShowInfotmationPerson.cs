/*
 * Fills the person information view from the driver or the back-seat person of the current point's
 * unit. The card and the person view both receive that person's data. LoadingBeforeStartGame
 * subscribes the confirmation, troubled and red-situation handlers, and LoadingBeforeEndGame
 * removes them. Calling start twice without an end in between would register each handler twice.
 * The click overrides only call the base class. On enable, the progress element is shown once the
 * tutorial index passes 10.
 */
using UnityEngine;
using UnityEngine.UI;
using static LantaLin.SpecialData.Sound;

public class ShowInfotmationPerson : ShowInformation
{
    [SerializeField]
    private ShowInformationPerson_Card card;
    [SerializeField]
    private ShowInformationPerson_Person informationPerson;
    void OnEnable()
    {
        // The null check skips the progress update when no Core instance exists.
        if (Core.Instance != null)
        {
            // Only indices above 10 show the element, so 11 shows it; nothing here hides it at 10
            // or lower.
            if (Core.Instance.ReturnIndexTutorial() > 10)
            {
                ui_WorldSpace_Progress.SetActive(true);
            }
        }
    }

    public override void LoadingBeforeStartGame()
    {
        base.LoadingBeforeStartGame();
        SetActive(false);

        B_Confirmation.a_onClick += OnClickConfirmation;
        B_Trobled.a_onClick += OnClickTrobled;
        B_RedSituation.a_onClick += OnClickRedSituation;

        informationPerson.LoadingBeforeStartGame();
        card.LoadingBeforeStartGame();
    }

    public override void LoadingBeforeEndGame()
    {
        base.LoadingBeforeEndGame();

        B_Confirmation.a_onClick -= OnClickConfirmation;
        B_Trobled.a_onClick -= OnClickTrobled;
        B_RedSituation.a_onClick -= OnClickRedSituation;
    }

    public override void SetActive(bool _active)
    {
        base.SetActive(_active);
    }

    public override void SetPoint(Point _point, bool _driver, bool _personBackSeat, bool _Vehicle)
    {
        // The base call runs first; the fill methods below read the inherited point field.
        base.SetPoint(_point, _driver, _personBackSeat, _Vehicle);

        if (_point != null)
        {
            // The driver takes priority, so if both flags are true only the driver is shown. A
            // null point, or both flags false, leaves the card and person view as they were.
            if (_driver == true)
            {
                SetInformationDriver();
                return;
            }
            else if (_personBackSeat == true)
            {
                SetInformationPersonBackSeat();
                return;
            }
        }
    }

    public override void OnClickRedSituation()
    {
        base.OnClickRedSituation();

    }
    public override void OnClickConfirmation()
    {
        base.OnClickConfirmation();
    }
    public override void OnClickTrobled()
    {
        base.OnClickTrobled();
    }

    public void SetInformationDriver()
    {
        // The card and the person view get the same person's data; the card builds the correct
        // face and the view builds the corrupted one.
        card.SetInformation(point.ReturnUnit().ReturnDriver().ReturnDataPerson(), point.ReturnUnit().ReturnDriver().ReturnFaceComponentsData(), point.ReturnUnit().ReturnDriver().ReturnDataName(), TypeShowInformation.driver);
        informationPerson.SetInformation(point.ReturnUnit().ReturnDriver().ReturnDataPerson());

    }
    public void SetInformationPersonBackSeat()
    {
        card.SetInformation(point.ReturnUnit().ReturnPersonBackSeat().ReturnDataPerson(), point.ReturnUnit().ReturnPersonBackSeat().ReturnFaceComponentsData(), point.ReturnUnit().ReturnPersonBackSeat().ReturnDataName(), TypeShowInformation.personBackSeat);
        informationPerson.SetInformation(point.ReturnUnit().ReturnPersonBackSeat().ReturnDataPerson());
    }
}
