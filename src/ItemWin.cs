/*
 * Asset type created from the editor menu, holding InforWin entries in Wininfor.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "ItemWin", menuName = "ItemWin/Item", order = 1)]
public class ItemWin : ScriptableObject
{
    //Nhan thuong
    public InforWin[] Wininfor;

}
