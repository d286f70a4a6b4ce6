/*
 * Component with only empty Start and Update methods and no state.
 */
using UnityEngine;

public class ShowerSpecialPackageShop : MonoBehaviour
{

    void Start()
    {

    }


    void Update()
    {

    }
}
