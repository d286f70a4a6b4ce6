/*
 * Draws a vehicle's front view from the sprite set's dataFrontCar: a tinted colour layer, the body
 * sprite and the plate position. LoadingBeforeStartGame clears both sprites; LoadingBeforeEndGame
 * does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowInformationCard_Vehicle : MonoBehaviour
{
    #region Fields & Properties
    [SerializeField] private Image img_color;
    [SerializeField] private Image img_body;

    [SerializeField] private Transform trPlaque;

    #endregion Fields & Properties
    #region Main Method
    public void LoadingBeforeStartGame()
    {
        NullColor();
        NullBody();
    }

    public void LoadingBeforeEndGame()
    {

    }
    #endregion Main Method
    #region Sub Methods
    public void SetInformation(DataSpriteVehicle _dataSprite, Dataset_Vehicle _dataVehicle)
    {
        SetDataColor(_dataSprite, _dataVehicle);
        SetDataBody(_dataSprite);
        SetPosPlaque(_dataSprite);
    }

    public void SetDataColor(DataSpriteVehicle _dataSprite, Dataset_Vehicle _dataVehicle)
    {
        img_color.sprite = _dataSprite.dataFrontCar.color;

        // When IsCorrupedColor is set, the tint comes from corruptedColor, so the colour shown can
        // differ from the vehicle's listed color.
        if(_dataVehicle.IsCorrupedColor)
        {
            img_color.color = _dataVehicle.corruptedColor.color;
        }
        else
        {
            img_color.color = _dataVehicle.color.color;

        }
    }
    
    public void NullColor()
    {
        img_color.sprite = null;
        // Reset to white so that no tint from the last vehicle remains on the next sprite.
        img_color.color = Color.white;
    }

    public void SetDataBody(DataSpriteVehicle _dataSprite)
    {
        img_body.sprite = _dataSprite.dataFrontCar.body;
    }

    public void NullBody()
    {
        img_body.sprite = null;
    }

    public void SetPosPlaque(DataSpriteVehicle _dataSprite)
    {
        trPlaque.localPosition = _dataSprite.dataFrontCar.posPlaque;
    }
    #endregion Sub Methods
}
