/*
 * Unit asset that adds a multi-line description to the base unit data.
 */
using UnityEngine;


[CreateAssetMenu(menuName = "Dataset/SpecialUnit")]
public class Dataset_SpecialUnit : Dataset_Unit
{
    [Header("**Set Special**")]
    [Multiline]
    public string Description;
}
