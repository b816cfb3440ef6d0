using System;
using UnityEngine;

/// <summary>
/// One character of CharSelect: chosen or not, its price, its prefabs and pictures.
/// </summary>
[Serializable]
public class CharObject
{
    public bool Chon;
    public int TienMua;
    public GameObject Preview;
    public GameObject Player;
    public Sprite Character;
    public Sprite Lock;

    /// <summary>
    /// Empty body, so calling it has no effect.
    /// </summary>
    public static void Create()
    {

    }
}
