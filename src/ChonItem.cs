/*
 * Data asset that holds an array of ItemChon entries.
 */
using UnityEngine;
public class ChonItem : ScriptableObject
{
    public ItemChon [] itemChon;
}
