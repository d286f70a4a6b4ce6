/*
 * Adds only empty Start and Update methods to IconInShop's tab-icon behaviour.
 */
using UnityEngine;

public class IconBoosterShop : IconInShop
{

    void Start()
    {

    }

    void Update()
    {

    }
}
