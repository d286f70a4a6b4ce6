/*
 * Stores the coin ratio supplied by the city setup and returns it on request.
 */
using UnityEngine;
using TMPro;
using Dalsaza.Client.Sound;

public class Penalty : MonoBehaviour
{
    public float ratioCoin;

    public void SetInformation(float _ratioCoin)
    {
        ratioCoin = _ratioCoin;
    }

    public float ReturnRatioCoin() => ratioCoin;


}
