/*
 * Objective asset with no fields of its own, created from Dataset/Objectives/Driver.
 */
using UnityEngine;


[CreateAssetMenu(menuName = "Dataset/Objectives/Driver")]
public class Dataset_DriverObjective : Dataset_Objective
{

}
