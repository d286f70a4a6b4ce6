/*
 * Objective asset with no fields of its own, created from Dataset/Objectives/Analyse.
 */
using UnityEngine;


[CreateAssetMenu(menuName = "Dataset/Objectives/Analyse")]
public class Dataset_AnalyseCar : Dataset_Objective
{
    
}
