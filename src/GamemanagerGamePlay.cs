/*
 * Keeps a list of info assets; FullInfor sets Mau to 10 on element i of entry i's inforPlayer,
 * walking both lists along the diagonal.
 */
using System.Collections.Generic;
using UnityEngine;

public class GamemanagerGamePlay : MonoBehaviour
{
    public static GamemanagerGamePlay instance;

    public List<GamemanagerInfor> ListInfor = new List<GamemanagerInfor>();

    private void Start()
    {

    }

    private void Update()
    {

    }

    private void FullInfor()
    {
        for (int i = 0; i < ListInfor.Count; i++)
        {
            ListInfor[i].inforPlayer[i].Mau = 10;
        }
    }
}
