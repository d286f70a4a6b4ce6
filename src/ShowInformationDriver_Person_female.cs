/*
 * Gives a shown figure a random shirt colour, applied before the object is activated, and picked
 * again on each SetActive(true).
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ShowInformationDriver_Person_female : MonoBehaviour
{
    [SerializeField] private Color[] colors;

    [SerializeField] private Image srShirt;

    public void LoadingBeforeStartGame()
    {
        SetActive(false);
    }

    public void LoadingBeforeEndGame()
    {

    }

    public void SetActive(bool _bool)
    {
        if (_bool)
        {
            SetColorShirt();
        }

        gameObject.SetActive(_bool);
    }

    public void SetColorShirt()
    {
        srShirt.color = GetColor();
    }

    public Color GetColor()
    {
        // Any index of colors can be picked; an empty array throws here.
        return colors[UnityEngine.Random.Range(0, colors.Length)];
    }
}
