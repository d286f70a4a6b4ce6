/*
 * Objective asset with no fields of its own, created from Dataset/Objectives/Inquire.
 */
using UnityEngine;


[CreateAssetMenu(menuName = "Dataset/Objectives/Inquire")]
public class DataSet_InquireObjective : Dataset_Objective
{

}
