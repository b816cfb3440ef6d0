/*
 * Builds the shop list at Start. FullItem instantiates one ObjItem row under pos for each entry of
 * itemList, copies the entry's picture, name and three descriptions into it, shows either the coin
 * or the diamond price, and gives the row's buy button the item's Id. Awake stores the instance in
 * a static field, so other scripts can reach the shop once Awake has run.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The shop: one ItemHolder row per entry, and the purchase confirmation.
/// </summary>
public class ShopManager : MonoBehaviour
{
    public static ShopManager shopmanagerInstance;

    public GameObject ObjItem;
    public Transform pos;
    public List<ShopItem> itemList = new List<ShopItem>();
    public int idbuy;
    public GameObject imgConfirm;
    public Text txtConfirm1;
    public Text txtConfirm2;

    private void Awake()
    {
        shopmanagerInstance = this;
    }

    private void Start()
    {
        FullItem();
    }

    /// <summary>
    /// Entries 2 to 9 show their price in diamonds, the others in coins, as ButtonBuy prices them.
    /// </summary>
    private void FullItem()
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            // Row i reads element i of entry i, so entry i must hold at least i + 1 items. When
            // every entry is the same ShopItem, as the host sets it up, row i shows that asset's
            // item i.
            Item item = itemList[i].item[i];
            ItemHolder holder = Instantiate(ObjItem, pos).GetComponent<ItemHolder>();
            holder.imgItem.sprite = item.imgItem;
            holder.txtNameItem.text = item.NameItem;
            holder.txtDescription1.text = item.Description1;
            holder.txtDescription2.text = item.Description2;
            holder.txtDescription3.text = item.Description3;
            // Example: i = 5 gives diamon true, which hides the coin image and text and shows the
            // diamond pair. Rows 0, 1 and 10 onward show coins.
            bool diamon = i >= 2 && i <= 9;
            holder.imgCoin.gameObject.SetActive(!diamon);
            holder.txtCoin.gameObject.SetActive(!diamon);
            holder.imgDiamon.gameObject.SetActive(diamon);
            holder.txtDiamon.gameObject.SetActive(diamon);
            // Both prices are written even though only one pair is visible.
            holder.txtCoin.text = Utils.instance.coin(item.CoinBuy);
            holder.txtDiamon.text = Utils.instance.coin(item.DiamonBuy);
            // The button gets the item's own Id, not the row index i, so the two need not match.
            holder.ButtonBuy.GetComponent<ButtonBuy>().idItemBuy = item.Id;
        }
    }
}
