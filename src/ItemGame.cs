/*
 * Asset type created from the editor menu, holding the gameplay item array.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "ItemGame", menuName = "ItemGame/Item", order = 3)]
public class ItemGame : ScriptableObject
{
    public ItemGamePlay[] ItemPlay;
}
