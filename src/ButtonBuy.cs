/*
 * Handles a shop button press. It finds the entry whose Id matches idItemBuy and checks that the
 * player can afford it in diamonds or coins. If so, it marks the entry bought, opens the confirm
 * panel, hides the selection UI and fills the confirm texts in the chosen language. No currency is
 * taken here; the buy flag and ShopManager.idbuy carry the choice on to the confirm step.
 */
using UnityEngine;
using UnityEngine.UI;
public class ButtonBuy : MonoBehaviour
{
    public int idItemBuy;
    public void BuyItem()
    {
        for (int i = 0; i < ShopManager.shopmanagerInstance.itemList.Count; i++)
        {
            // The same counter indexes both the outer list and the entry inside it, so position i
            // is checked in list i.
            if (ShopManager.shopmanagerInstance.itemList[i].item[i].Id == idItemBuy)
            {
                // Positions 2 to 9 are priced in diamonds and all others in coins; if a diamond
                // item costs too much, the coin check is not tried.
                if (i == 2 || i == 3 || i == 4 || i == 5 || i == 6|| i == 7|| i == 8  || i == 9)
                {
                    if (ShopManager.shopmanagerInstance.itemList[i].item[i].DiamonBuy <= GamemanagerControll.instance.getDiamon() )
                    {
                        ShopManager.shopmanagerInstance.itemList[i].item[i].buy = true;
                        ShopManager.shopmanagerInstance.idbuy = idItemBuy;
                        ShopManager.shopmanagerInstance.imgConfirm.SetActive(true);
                       SelectLevelMap.instance.btnChonItem.SetActive(false);
                        SelectLevelMap.instance.imgCoin.SetActive(false);
                        SelectLevelMap.instance.imgDiamon.SetActive(false);
                        // When both language keys are set to 1, the English texts are written last
                        // and win.
                        if (PlayerPrefs.HasKey("TiengViet") == true && PlayerPrefs.GetInt("TiengViet") == 1)
                        {
                            ShopManager.shopmanagerInstance.txtConfirm1.text = StringUI.TiengViet.txtXacNhanMua;
                            ShopManager.shopmanagerInstance.txtConfirm2.text = StringUI.TiengViet.txtStringMua;
                        }
                        if (PlayerPrefs.HasKey("TiengAnh") == true && PlayerPrefs.GetInt("TiengAnh") == 1)
                        {
                            ShopManager.shopmanagerInstance.txtConfirm1.text = StringUI.TiengAnh.txtConfirm;
                            ShopManager.shopmanagerInstance.txtConfirm2.text = StringUI.TiengAnh.txtStringBy;
                        }
                    }
                }
                else if (ShopManager.shopmanagerInstance.itemList[i].item[i].CoinBuy <= GamemanagerControll.instance.getCoin() )
                {
                    ShopManager.shopmanagerInstance.itemList[i].item[i].buy = true;
                    ShopManager.shopmanagerInstance.idbuy = idItemBuy;
                    ShopManager.shopmanagerInstance.imgConfirm.SetActive(true);
                   SelectLevelMap.instance.btnChonItem.SetActive(false);
                    SelectLevelMap.instance.imgCoin.SetActive(false);
                    SelectLevelMap.instance.imgDiamon.SetActive(false);
                    if (PlayerPrefs.HasKey("TiengViet") == true && PlayerPrefs.GetInt("TiengViet") == 1)
                    {
                        ShopManager.shopmanagerInstance.txtConfirm1.text = StringUI.TiengViet.txtXacNhanMua;
                        ShopManager.shopmanagerInstance.txtConfirm2.text = StringUI.TiengViet.txtStringMua;
                    }
                    if (PlayerPrefs.HasKey("TiengAnh") == true && PlayerPrefs.GetInt("TiengAnh") == 1)
                    {
                        ShopManager.shopmanagerInstance.txtConfirm1.text = StringUI.TiengAnh.txtConfirm;
                        ShopManager.shopmanagerInstance.txtConfirm2.text = StringUI.TiengAnh.txtStringBy;
                    }
                }
            }
        }
    }
}
