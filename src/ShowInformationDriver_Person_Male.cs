/*
 * Gives a shown figure a random shirt colour and a random coat colour, picked again each time
 * SetActive(true) is called.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ShowInformationDriver_Person_Male : MonoBehaviour
{
    [SerializeField] private Color[] colorsShirt;
    [SerializeField] private Color[] colorscoat;

    [SerializeField] private Image srShirt;
    [SerializeField] private Image srCoat;

    public void LoadingBeforeStartGame()
    {
        SetActive(false);
    }

    public void LoadingBeforeEndGame()
    {

    }

    public void SetActive(bool _bool)
    {
        gameObject.SetActive(_bool);

        if (_bool)
        {
            SetColor();
        }
    }

    public void SetColor()
    {
        srShirt.color = GetColorShirt();
        srCoat.color = GetColorCoat();
    }

    public Color GetColorShirt()
    {
        // The int Range excludes its upper bound, so every index can be picked; an empty array
        // throws here.
        return colorsShirt[UnityEngine.Random.Range(0, colorsShirt.Length)];
    }
    
    public Color GetColorCoat()
    {
        return colorscoat[UnityEngine.Random.Range(0, colorscoat.Length)];
    }
}
