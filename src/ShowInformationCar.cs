/*
 * Vehicle version of the card. It hooks its three buttons to the inherited verdict handlers
 * between LoadingBeforeStartGame and LoadingBeforeEndGame. When given a point, it fills the
 * information card and the front-view images from the unit's vehicle data.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ShowInformationCar : ShowInformation
{
    #region Fields & Properties
    [SerializeField] private Vehicle_InformationCard informationCard;
    [SerializeField] private ShowInformationCard_Vehicle vehicle;
    #endregion Fields & Properties

    #region Main Methods
    /// <summary>
    /// Replaces the base's empty OnEnable. The patience bar is shown only once the tutorial index
    /// reaches 24, and nothing happens while Core.Instance is null.
    /// </summary>
    private void OnEnable()
    {
        if(Core.Instance != null)
        {
            if(Core.Instance.ReturnIndexTutorial() >= 24)
            {
                ui_WorldSpace_Progress.SetActive(true);
            }    
        }
    }

    /// <summary>
    /// The base resets the bar and the deactive buttons before the card is hidden. The button
    /// subscriptions must be paired with LoadingBeforeEndGame, or repeated starts stack handlers.
    /// </summary>
    public override void LoadingBeforeStartGame()
    {
        base.LoadingBeforeStartGame();
        SetActive(false);


        B_Confirmation.a_onClick += OnClickConfirmation;
        B_Trobled.a_onClick += OnClickTrobled;
        B_RedSituation.a_onClick += OnClickRedSituation;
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
        base.SetPoint(_point, _driver, _personBackSeat, _Vehicle);

        // The base has already stored the point; the vehicle data is filled only for a non-null
        // point, matching the base's skip of the bar.
        if (_point != null)
        {
            SetInformationVehicle();
        }
    }

    /// <summary>
    /// Assumes the stored point has a unit with a vehicle. The same vehicle data feeds both the
    /// card and the front-view images.
    /// </summary>
    public void SetInformationVehicle()
    {
        informationCard.SetInformationCard(point.ReturnUnit().ReturnVehicle().ReturnData());
        informationCard.SetInformationVehicle(point.ReturnUnit().ReturnVehicle().ReturnData());

        SetInformation_Vehicle(point.ReturnUnit().ReturnVehicle().ReturnDataSprite(), point.ReturnUnit().ReturnVehicle().ReturnData());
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
    #endregion Main Methods
    #region other Methods
    public void SetInformation_Vehicle(DataSpriteVehicle _dataSprite, Dataset_Vehicle _dataVehicle)
    {
        vehicle.SetInformation(_dataSprite, _dataVehicle);
    }
    #endregion other Methods
}
