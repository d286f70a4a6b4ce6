/*
 * Objective asset with no fields of its own, created from Dataset/Objectives/BackSeat.
 */
using UnityEngine;


[CreateAssetMenu(menuName = "Dataset/Objectives/BackSeat")]
public class Dataset_BackSeatObjective : Dataset_Objective
{

    
}
