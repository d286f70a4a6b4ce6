/*
 * Drives a chain of bins opened in order, with progress kept as two integers in PlayerPrefs.
 * CheckBins turns those integers into Lock and show flags on the BinData assets, then pushes each
 * asset to its Bin view. LoadingBeforeStartMenu wires every Bin's click to OnClickBin. A paid open
 * spends the keys, grants the rewards, advances both counters and refreshes the views.
 */
using Newtonsoft.Json;
using UnityEngine;
public class BinManager : MonoBehaviour
{
    [SerializeField] private LevelManager levelManager;
    public BinData[] binDatas;
    public Bin[] Bins;
    #region IndexBin
    private int indexBinActive
    {
        get { return PlayerPrefs.GetInt("IndexBinActive", 0); }
        set { PlayerPrefs.SetInt("IndexBinActive", value); }
    }
    #endregion

    #region MainIndex
    private int mainIndex
    {
        get { return PlayerPrefs.GetInt("MainIndexBinActive", 0); }
        set { PlayerPrefs.SetInt("MainIndexBinActive", value); }
    }
    #endregion



    public void LoadingBeforeStartMenu()
    {
        for (int i = Bins.Length - 1; i >= 0; i--)
        {
            Bins[i].LoadingBeforeStartMenu();
            Bins[i].a_OnClick += OnClickBin;
        }

        CheckBins();
    }

    public void LoadingBeforeEndMenu()
    {
        for (int i = Bins.Length - 1; i >= 0; i--)
        {
            Bins[i].LoadingBeforeEndMenu();
            Bins[i].a_OnClick -= OnClickBin;
        }
    }


    public void SetInfoBins()
    {
        for (int i = 0; i < binDatas.Length; i++)
        {
            // Relies on Bins having at least as many entries as binDatas, pairing them by index.
            Bins[i].SetInfo(binDatas[i]);
        }
    }

    public void OnClickBin(BinData _binData,Transform _trActive,System.Action _a_OpenBin)
    {
        // Nothing happens when the player lacks the keys; the Bin's callback, which plays its open
        // sound, runs only after this check.
        if (CurrencyManager.Instance.CheckCount(_binData.infoBins.keys    ))
        {
            if(_a_OpenBin!=null)
            {
                _a_OpenBin();
            }
            CurrencyManager.Instance.UseCurrency(_binData.infoBins.keys);
            for (int i = _binData.infoBins.rewards.Count-1; i >=0 ; i--)
            {
                CurrencyManager.Instance.AddCurrency(_binData.infoBins.rewards[i],false,false,_trActive);
            }

            indexBinActive++;
            mainIndex++;
            CheckBins();
            levelManager.OpenBin();
        }
 
    }

    public void CheckBins()
    {
        // Example with three bins and indexBinActive 1: bin 0 ends unlocked, bins 1 and 2 locked,
        // all hidden until the check below shows bin 1.
        for (int i = 0; i < indexBinActive; i++)
        {
            binDatas[i].infoBins.Lock = false;
            binDatas[i].infoBins.show = false;
        }
        for (int i = indexBinActive; i < binDatas.Length; i++)
        {
            binDatas[i].infoBins.Lock = true;
            binDatas[i].infoBins.show = false;
        }

        // Once mainIndex reaches the bin count, no bin is shown.
        if (mainIndex <= binDatas.Length-1)
        {
            binDatas[indexBinActive].infoBins.show = true;
        }
        
        SetInfoBins();
    }


    public BinData ReturnActiveBin()
    {
        if (indexBinActive >= Bins.Length)
        {
            // The clamp goes through the setter, so the lowered value is also saved; for example,
            // with three bins a stored 3 becomes 2.
            indexBinActive = Bins.Length - 1;
        }

        return binDatas[indexBinActive];
    }

    public int ReturnIndexActiveBin()
    {
        if(indexBinActive>= Bins.Length)
        {
            indexBinActive = Bins.Length - 1;
        }
        
        return indexBinActive;
    }


  
}
