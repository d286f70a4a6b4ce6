/*
 * Asset for one bin: shown and locked flags, the keys needed to open it and the rewards it grants.
 */
using System.Collections.Generic;
using UnityEngine;
[CreateAssetMenu(menuName ="DataBase/DataBin")]
public class BinData : ScriptableObject
{
    public InfoBin infoBins;
    [System.Serializable]
    public class InfoBin
    {
        public string name;
        public TypeBin typeBin;
        public bool show;
        public bool Lock;
        
        public CurrencyManager.CurrencyNeeded keys;
        public List <CurrencyManager.CurrencyNeeded> rewards;
    }
    private void OnValidate()
    {
        // Keeps name equal to the typeBin enum text whenever the asset is edited.
        infoBins.name = infoBins.typeBin.ToString(); 
    }
}
