using System;
using UnityEngine;

/// <summary>
/// One booster in a level's item bar: its count, pictures, dragged preview and effect.
/// </summary>
[Serializable]
public class ItemGamePlay
{
    public int Num;
    public Sprite ImageIcon;
    public Sprite ImageBlock;
    public GameObject PreviewItem;
    public GameObject effect;
}
