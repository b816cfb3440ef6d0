using UnityEngine;

/// <summary>
/// Asset holding the characters, indexed by character id.
/// </summary>
public class CharSelect : ScriptableObject
{
    public CharObject[] charobj;
}
