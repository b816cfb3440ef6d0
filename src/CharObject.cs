using UnityEngine;

public class CharObject
{
    /// <summary>
    /// Empty body, so calling it has no effect.
    /// </summary>
    public static void Create()
    {

    }
}
