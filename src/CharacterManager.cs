using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The level's character choice: listChar holds the characters, ListIDChon the character chosen
/// for each of the five bar slots (-1 for none).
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
}
