/*
 * Subclass of IconInShop that adds nothing to the base tab icon.
 */
using UnityEngine;

public class IconGemShop : IconInShop
{

}
