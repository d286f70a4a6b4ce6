/*
 * Draws a car body from its sprite set. SetInformation fills the color, main, shadow and plate
 * layers, tints the color layer from the vehicle data, and places and scales the plate.
 * LoadingBeforeStartGame clears all four sprites, so a reused car shows nothing until it is set
 * again.
 */
using UnityEngine;

public class Body_Vehicle : MonoBehaviour
{
    [SerializeField] private SpriteRenderer srBody_color;
    [SerializeField] private SpriteRenderer srBody_main;
    [SerializeField] private SpriteRenderer srBody_shadow;
    [SerializeField] private SpriteRenderer srPlaque;
    [SerializeField] private Transform trPlaque;

    public void LoadingBeforeStartGame()
    {
        srBody_color.sprite = null;
        srBody_main.sprite = null;
        srBody_shadow.sprite = null;
        srPlaque.sprite = null;
    }
    public void LoadingBeforeEndGame()
    {
    }
    public void SetInformation(DataSpriteVehicle _dataSprite, Dataset_Vehicle _vehicleData)
    {
        srBody_color.sprite = _dataSprite.body_color;
        srBody_color.color = _vehicleData.color.color;
        srBody_main.sprite = _dataSprite.body_main;
        srBody_shadow.sprite = _dataSprite.body_shadow;
        srPlaque.sprite = _dataSprite.plaque;
        trPlaque.localPosition = _dataSprite.posPlque;
        trPlaque.localScale = _dataSprite.ScalePlque;
    }
}
