using UnityEngine;

/// <summary>
/// Asset holding the five character-bar buttons.
/// </summary>
public class CharBtnFocus : ScriptableObject
{
    public CharBtn[] charbtn;
}
