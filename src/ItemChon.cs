using System;
using UnityEngine;

/// <summary>
/// One booster as the booster panel shows it: ticked or not, and how many are owned.
/// </summary>
[Serializable]
public class ItemChon
{
    public bool Dachon;
    public int SoluongDamua;
    public int IDItemChon;
    public Sprite imgItem;
    public Sprite imgItemChuaChon;
}
