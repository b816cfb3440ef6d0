using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The shop: its entries and the purchase confirmation.
/// </summary>
public class ShopManager : MonoBehaviour
{
    public static ShopManager shopmanagerInstance;

    public List<ShopItem> itemList = new List<ShopItem>();
    public int idbuy;
    public GameObject imgConfirm;
    public Text txtConfirm1;
    public Text txtConfirm2;

    private void Awake()
    {
        shopmanagerInstance = this;
    }
}
