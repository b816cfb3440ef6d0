using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The level's character choice: listChar holds the characters, ListIDChon the character chosen
/// for each of the five bar slots (-1 for none). The ChonItemHolder on the same object fills and
/// clears the bar.
/// </summary>
public class CharacterManager : MonoBehaviour
{
    public static CharacterManager instance;

    public List<CharSelect> listChar = new List<CharSelect>();
    public List<int> ListIDChon = new List<int>() { -1, -1, -1, -1, -1 };

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// A character button. The first choice of k takes the first free slot; choosing k again frees
    /// it. With all five slots taken, a new choice changes nothing.
    /// </summary>
    public void ChonChar(int k)
    {
        if (listChar[k].charobj[k].Chon)
        {
            listChar[k].charobj[k].Chon = false;
            StartCoroutine(GetComponent<ChonItemHolder>().ClearChar(k));
            return;
        }
        int slot = ListIDChon.IndexOf(-1);
        if (slot == -1)
        {
            return;
        }
        listChar[k].charobj[k].Chon = true;
        ListIDChon[slot] = k;
        StartCoroutine(GetComponent<ChonItemHolder>().AddChar(k));
    }
}
