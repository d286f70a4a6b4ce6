/*
 * Stores a list of tutorial steps as an asset, each with a name, description and two positions,
 * and keeps the current step index in PlayerPrefs so it survives restarts.
 */
using Newtonsoft.Json;
using UnityEngine;

[CreateAssetMenu(menuName = "Tutorial/Data")]
public class DataTutorial : ScriptableObject
{
    public Info[] infos;
    public int indexInfo
    {
        get
        {
            // The index defaults to 0 when nothing has been saved yet.
            return PlayerPrefs.GetInt("IndexInfoTutorial", 0);
        }
        set
        {
            PlayerPrefs.SetInt("IndexInfoTutorial", value);
        }
    }

    [System.Serializable]
    public class Info
    {
        public string name;
        public string description;
        public Vector3 posPerson;
        public Vector3 posHand;
    }
}
