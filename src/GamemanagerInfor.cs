using System;
using UnityEngine;

/// <summary>
/// The game's numbers: enemies per wave by level, characters' and enemies' stats by id, and the
/// boosters' amounts.
/// </summary>
public class GamemanagerInfor : ScriptableObject
{
    public InforLevel[] inforLevel;
    public InforPlayer[] inforPlayer;
    public InforEnemy[] inforEnemy;
    public InforItem inforItem;
}

[Serializable]
public class InforLevel
{
    public int NumEnemy1;
    public int NumEnemy2;
    public int NumEnemy3;
}

[Serializable]
public class InforPlayer
{
    public int Mau;
    public int Giap;
    public int TanCong;
}

[Serializable]
public class InforEnemy
{
    public int Mau;
    public int TanCong;
    public int TienThuDuocKhiDie;
}

[Serializable]
public class InforItem
{
    public int ItemMau;
    public int ItemBaove;
    public int ItemTangCong;
    public int ItemSet;
}
