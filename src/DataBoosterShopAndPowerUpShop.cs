/*
 * Shop catalog asset in which each entry pairs a name and description with the currency granted
 * (reward) and the currency charged (pay).
 */
using System.Collections.Generic;
using UnityEngine;
using static CurrencyManager;

[CreateAssetMenu(menuName = "DataShop/DataBoosterAndPowerUp")]
public class DataBoosterShopAndPowerUpShop : ScriptableObject
{
    public List<Info> infos;

    [System.Serializable]
    public class Info
    {
        public string              name;
        public string              description;
        public CurrencyNeeded      reward;
        public CurrencyNeeded      pay;
    }
}
