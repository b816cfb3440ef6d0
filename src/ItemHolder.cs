/*
 * Holds UI references for one item entry: image, name, three description lines, coin and diamond
 * prices and the buy button. It has no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemHolder : MonoBehaviour
{
    public Image imgItem;
    public Text txtNameItem;
    public Text txtDescription1;
    public Text txtDescription2;
    public Text txtDescription3;
    public Image imgCoin;
    public Text txtCoin;
    public Image imgDiamon;
    public Text txtDiamon;
    public GameObject ButtonBuy;
    public Text txtBuy;
    public Image Soluong;
}
