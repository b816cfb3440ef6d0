/*
 * ScriptableObject asset holding an array of Item entries for the shop.
 */
using UnityEngine;

public class ShopItem : ScriptableObject
{
    public Item[] item;
}
