/*
 * Create is an empty static method; calling it does nothing.
 */
using UnityEngine;

public class ChonItemObject
{
    public static void Create()
    {

    }
}
