/*
 * Objective asset with no fields of its own, created from Dataset/Objectives/Plaque.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Dataset/Objectives/Plaque")]
public class DataSet_PlaqueObjective : Dataset_Objective
{
   
}
