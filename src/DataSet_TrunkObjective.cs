/*
 * Objective asset with no fields of its own, created from Dataset/Objectives/Trunk.
 */
using UnityEngine;


[CreateAssetMenu(menuName = "Dataset/Objectives/Trunk")]
public class DataSet_TrunkObjective : Dataset_Objective
{

}
