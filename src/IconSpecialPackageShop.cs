/*
 * Adds only empty Start and Update methods to IconInShop's tab-icon behaviour.
 */
using UnityEngine;

public class IconSpecialPackageShop : IconInShop
{

    void Start()
    {

    }
    void Update()
    {

    }
}
