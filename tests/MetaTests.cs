// Menu and meta jobs (J15-J34 in jobs.md), each through the game's own classes as the scenes join them.
using LantaLin;
using UnityEngine;
using Xunit;
using static Harness;

public class MetaTests
{
    [Fact]
    public void J21_CurrenciesAreAddedUsedAndKeptInPlayerPrefs()
    {
        Start();
        var coin = CurrencyManager.Instance.data.Currencyies[(int)SpecialData.NameCurrency.Coin];
        int before = coin.CountCurrency();
        coin.AddCurrency(25, SpecialData.Reason.Ads);
        Assert.True(new CurrencyManager.CurrencyNeeded { type = SpecialData.NameCurrency.Coin, count = before + 25 }.Use(SpecialData.Reason.Ads));
        Assert.False(new CurrencyManager.CurrencyNeeded { type = SpecialData.NameCurrency.Coin, count = 1 }.Chek(false));
        coin.AddCurrency(7, SpecialData.Reason.Ads);
        Assert.Equal(7, PlayerPrefs.GetInt("currencyCount_" + coin.name));
        Run(1);
        Assert.Equal("7", Text("Menu/Wallet_Coin/shower_Txt"));
    }
}
