/*
 * Objective asset with no fields of its own, created from Dataset/Objectives/Dog.
 */
using UnityEngine;


[CreateAssetMenu(menuName = "Dataset/Objectives/Dog")]
public class Dataset_DogObjective : Dataset_Objective
{
    
}
