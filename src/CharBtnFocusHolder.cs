using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One button of the character bar.
/// </summary>
public class CharBtnFocusHolder : MonoBehaviour
{
    public Image ImgGold;
    public Text txtTienMua;
    public int ID;
    public int IDBtnFucos;

    public void UpdateCharForcus(int k)
    {
    }
}
