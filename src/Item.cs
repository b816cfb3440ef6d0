using System;
using UnityEngine;

/// <summary>
/// One shop entry: its price in coins or diamonds, how many were bought, and what its row shows.
/// </summary>
[Serializable]
public class Item
{
    public int Id;
    public int CoinBuy;
    public int DiamonBuy;
    public bool buy;
    public int Soluong;
    public Sprite imgItem;
    public string NameItem;
    public string Description1;
    public string Description2;
    public string Description3;
}
