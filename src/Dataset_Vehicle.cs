/*
 * Vehicle asset holding a model type, a color and a four-part plate made of a first number, a
 * word, a last number and a code. Each part pairs its value with a corrupted flag and an
 * alternative corrupted value. The customColor, IsCustomPlaque and top-level IsCorrupted flags sit
 * alongside them.
 */
using UnityEngine;


[CreateAssetMenu(menuName = "Dataset/Vehicle")]
public class Dataset_Vehicle : ScriptableObject
{

    //*************Model***********
    public int modelType;
    public bool IsCorrupedModel;
    public int corruptedModelType;

    //*************Color***********
    [Header("*Color*")]
    public bool customColor;
    public DataSet_TypeColor color;
    public bool IsCorrupedColor;
    public bool customCorruptedColor;
    public DataSet_TypeColor corruptedColor;

    //*************Plaque***********
    [Header("*Plaque*")]
    public bool IsCorrupted;
    [Header("*Custom Plaque*")]
    public bool IsCustomPlaque;
    
    //Fist
    [Header("*FirstPlaque*")]    
    public int FirstPlaque;
    public bool IsCorrupedFirstPlaque;
    public int CorruptedFirstPlaque;
    //Word
    [Header("*WordPlaque*")]
    public WordType wordType;
    public bool IsCorrupedWordType;
    public WordType wordTypeCorruped;
    //Last
    [Header("*LastPlaque*")]
    public int LastPlaque;
    public bool IsCorrupedLastPlaque;
    public int LastPlaqueCorruped;
    //code
    [Header("*CodePlaque*")]
    public int plaqueCode;
    public bool IsCorrupedPlaqueCode;
    public int plaqueCodeCorruped;
}
