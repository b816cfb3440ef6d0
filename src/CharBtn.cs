/*
 * Holds two sprites, a flag and three integers as serializable value data, copied whenever it is
 * assigned.
 */
using UnityEngine;
using System;
using System.Runtime.CompilerServices;

[Serializable]
public struct CharBtn
{
    public Sprite imgBtn;
    public bool dahienthi;
    public int IDSelect;
    public int IDCharFucos;
    public int TienMua;
    public Sprite imgTienMua;
}
