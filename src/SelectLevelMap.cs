/*
 * Drives the level-select scene. On load it reads saved unlock progress and both currency
 * balances, and picks the UI language. It then opens either the shop view or the level grid from
 * GamemanagerControll.instance.status, and turns per-level lock and sao objects on or off. Button
 * handlers switch between the two views, complete a purchase that ShopManager has flagged, and
 * start a level by writing levelSelect to PlayerPrefs before loading GamePlay. The
 * GamemanagerControll balances and status and the ManagerData item tables are shared state read
 * and written here, and ClosePanelShop sets status back to 0 so the next load opens on the level
 * grid.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds Inspector references for every widget it toggles. Start addresses the numbered fields one
/// by one, so adding a level means adding fields and a matching if-block rather than changing a
/// count.
/// </summary>
public class SelectLevelMap : MonoBehaviour {
    /// <summary>
    /// Public static handle, assigned in Awake.
    /// </summary>
    public static SelectLevelMap instance;
    public GameObject panelShop;
    public GameObject imgConfirm;
    public GameObject panelChonItem;
    public GameObject panelSelectLevel;
    public GameObject btnChonItem;
    public GameObject btnBack;
    public GameObject btnShop;
    public Text txtCoin;
    public Text txtDiamon;
    /// <summary>
    /// Cached balances shown in the header. confirmbuy reads the balance again from
    /// GamemanagerControll before subtracting, so a stale value here does not change what is
    /// charged.
    /// </summary>
    public int Coin;
    public int Diamon;
    public bool isClick;
    public GameObject btnNext;
    public GameObject btnPreview;
    private int dem;
    public GameObject panelLvl1;
    public GameObject panelLvl2;

    /// <summary>
    /// One lock object per level from 2 to 30. Start hides unlockN once levelUnlock is at least N.
    /// Level 1 has no lock object here, so nothing in this class hides or shows one for it.
    /// </summary>
    public GameObject unlock2;
    public GameObject unlock3;
    public GameObject unlock4;
    public GameObject unlock5;
    public GameObject unlock6;
    public GameObject unlock7;
    public GameObject unlock8;
    public GameObject unlock9;
    public GameObject unlock10;
    public GameObject unlock11;
    public GameObject unlock12;
    public GameObject unlock13;
    public GameObject unlock14;
    public GameObject unlock15;
    public GameObject unlock16;
    public GameObject unlock17;
    public GameObject unlock18;
    public GameObject unlock19;
    public GameObject unlock20;
    public GameObject unlock21;
    public GameObject unlock22;
    public GameObject unlock23;
    public GameObject unlock24;
    public GameObject unlock25;
    public GameObject unlock26;
    public GameObject unlock27;
    public GameObject unlock28;
    public GameObject unlock29;
    public GameObject unlock30;

    /// <summary>
    /// Three objects per level: level n owns sao(3n-2) to sao(3n), and they are turned on once
    /// levelUnlock exceeds n. For example, levelUnlock 4 turns on sao1 to sao9, the sets for levels
    /// 1 to 3.
    /// </summary>
    public GameObject sao1;
    public GameObject sao2;
    public GameObject sao3;
    public GameObject sao4;
    public GameObject sao5;
    public GameObject sao6;
    public GameObject sao7;
    public GameObject sao8;
    public GameObject sao9;
    public GameObject sao10;
    public GameObject sao11;
    public GameObject sao12;
    public GameObject sao13;
    public GameObject sao14;
    public GameObject sao15;
    public GameObject sao16;
    public GameObject sao17;
    public GameObject sao18;
    public GameObject sao19;
    public GameObject sao20;
    public GameObject sao21;
    public GameObject sao22;
    public GameObject sao23;
    public GameObject sao24;
    public GameObject sao25;
    public GameObject sao26;
    public GameObject sao27;
    public GameObject sao28;
    public GameObject sao29;
    public GameObject sao30;
    public GameObject sao31;
    public GameObject sao32;
    public GameObject sao33;
    public GameObject sao34;
    public GameObject sao35;
    public GameObject sao36;
    public GameObject sao37;
    public GameObject sao38;
    public GameObject sao39;
    public GameObject sao40;
    public GameObject sao41;
    public GameObject sao42;
    public GameObject sao43;
    public GameObject sao44;
    public GameObject sao45;
    public GameObject sao46;
    public GameObject sao47;
    public GameObject sao48;
    public GameObject sao49;
    public GameObject sao50;
    public GameObject sao51;
    public GameObject sao52;
    public GameObject sao53;
    public GameObject sao54;
    public GameObject sao55;
    public GameObject sao56;
    public GameObject sao57;
    public GameObject sao58;
    public GameObject sao59;
    public GameObject sao60;
    public GameObject sao61;
    public GameObject sao62;
    public GameObject sao63;
    public GameObject sao64;
    public GameObject sao65;
    public GameObject sao66;
    public GameObject sao67;
    public GameObject sao68;
    public GameObject sao69;
    public GameObject sao70;
    public GameObject sao71;
    public GameObject sao72;
    public GameObject sao73;
    public GameObject sao74;
    public GameObject sao75;
    public GameObject sao76;
    public GameObject sao77;
    public GameObject sao78;
    public GameObject sao79;
    public GameObject sao80;
    public GameObject sao81;
    public GameObject sao82;
    public GameObject sao83;
    public GameObject sao84;
    public GameObject sao85;
    public GameObject sao86;
    public GameObject sao87;
    public GameObject sao88;
    public GameObject sao89;
    public GameObject sao90;

    /// <summary>
    /// Counterparts of the sao objects with the same numbering. Each is turned off in the same
    /// block that turns its sao on, so once a level's block runs, its ssao set is off and its sao
    /// set is on.
    /// </summary>
    public GameObject ssao1;
    public GameObject ssao2;
    public GameObject ssao3;
    public GameObject ssao4;
    public GameObject ssao5;
    public GameObject ssao6;
    public GameObject ssao7;
    public GameObject ssao8;
    public GameObject ssao9;
    public GameObject ssao10;
    public GameObject ssao11;
    public GameObject ssao12;
    public GameObject ssao13;
    public GameObject ssao14;
    public GameObject ssao15;
    public GameObject ssao16;
    public GameObject ssao17;
    public GameObject ssao18;
    public GameObject ssao19;
    public GameObject ssao20;
    public GameObject ssao21;
    public GameObject ssao22;
    public GameObject ssao23;
    public GameObject ssao24;
    public GameObject ssao25;
    public GameObject ssao26;
    public GameObject ssao27;
    public GameObject ssao28;
    public GameObject ssao29;
    public GameObject ssao30;
    public GameObject ssao31;
    public GameObject ssao32;
    public GameObject ssao33;
    public GameObject ssao34;
    public GameObject ssao35;
    public GameObject ssao36;
    public GameObject ssao37;
    public GameObject ssao38;
    public GameObject ssao39;
    public GameObject ssao40;
    public GameObject ssao41;
    public GameObject ssao42;
    public GameObject ssao43;
    public GameObject ssao44;
    public GameObject ssao45;
    public GameObject ssao46;
    public GameObject ssao47;
    public GameObject ssao48;
    public GameObject ssao49;
    public GameObject ssao50;
    public GameObject ssao51;
    public GameObject ssao52;
    public GameObject ssao53;
    public GameObject ssao54;
    public GameObject ssao55;
    public GameObject ssao56;
    public GameObject ssao57;
    public GameObject ssao58;
    public GameObject ssao59;
    public GameObject ssao60;
    public GameObject ssao61;
    public GameObject ssao62;
    public GameObject ssao63;
    public GameObject ssao64;
    public GameObject ssao65;
    public GameObject ssao66;
    public GameObject ssao67;
    public GameObject ssao68;
    public GameObject ssao69;
    public GameObject ssao70;
    public GameObject ssao71;
    public GameObject ssao72;
    public GameObject ssao73;
    public GameObject ssao74;
    public GameObject ssao75;
    public GameObject ssao76;
    public GameObject ssao77;
    public GameObject ssao78;
    public GameObject ssao79;
    public GameObject ssao80;
    public GameObject ssao81;
    public GameObject ssao82;
    public GameObject ssao83;
    public GameObject ssao84;
    public GameObject ssao85;
    public GameObject ssao86;
    public GameObject ssao87;
    public GameObject ssao88;
    public GameObject ssao89;
    public GameObject ssao90;

    public Transform PointItem;
    public GameObject imgCoin;
    public GameObject imgDiamon;
    /// <summary>
    /// These texts are overwritten in Start only when the language keys select a string table.
    /// Otherwise they keep the text authored in the scene.
    /// </summary>
    public Text txtDialog;
    public Text txtShop;
    public Text txtConfirm;
    public Text txtQues;
    public Text txtClose;

    private void Awake()
    {
        // Unity's overloaded == treats a destroyed object as null, so after the scene reloads the
        // new object replaces the reference left by the destroyed one. A second live copy in the
        // same scene does not replace it.
        if (instance == null)
            instance = this;
        // Writes the dachoigameroi key as 1 every time this object wakes. This class never reads
        // that value back.
        PlayerPrefs.SetInt("dachoigameroi", 1);
    }
    // Start is called before the first frame update
    void Start() {
        // Time.timeScale is global and survives scene loads, so setting it to 1 here undoes any
        // pause or slowdown left by the scene that was running before.
        Time.timeScale = 1;
        dem = 1;
        // Any exception from the ad call is caught and ignored, so a banner failure cannot stop
        // the rest of Start from building the screen.
        try
        {
            MyAdvertisement.ShowBanner();
        }
        catch (System.Exception)
        {
        }
        // Balances come from GamemanagerControll, which must already exist when this Start runs;
        // otherwise these lines throw NullReferenceException.
        Coin = GamemanagerControll.instance.getCoin();
        Diamon = GamemanagerControll.instance.getDiamon();
        isClick = true;
        // The same Utils formatter turns both integer balances into display text.
        txtCoin.text = Utils.instance.coin(Coin);
        txtDiamon.text = Utils.instance.coin(Diamon);
       
        // A string table is chosen only when exactly one of the two keys is 1. Both at 0 (also the
        // result when the keys are missing), both at 1, or any other value leaves every text as
        // authored in the scene.
        if (PlayerPrefs.GetInt("TiengViet") == 1 && PlayerPrefs.GetInt("TiengAnh") == 0)
        {
            txtDialog.text = StringUI.TiengViet.txtChonLevel;
            txtShop.text = StringUI.TiengViet.txtTenShop;
            txtQues.text = StringUI.TiengViet.txtStringMua;
            txtConfirm.text = StringUI.TiengViet.txtXacNhanMua;
            txtClose.text = StringUI.TiengViet.txtDong;
        }
        else if (PlayerPrefs.GetInt("TiengViet") == 0 && PlayerPrefs.GetInt("TiengAnh") == 1)
        {
            txtDialog.text = StringUI.TiengAnh.txtSelectLevel;
            txtShop.text = StringUI.TiengAnh.txtShop;
            txtQues.text = StringUI.TiengAnh.txtStringBy;
            txtConfirm.text = StringUI.TiengAnh.txtConfirm;
            txtClose.text = StringUI.TiengAnh.txtClose;
        }
        // Status 1 opens the scene on the shop view, setting the same objects as ShowPanelShop.
        if (GamemanagerControll.instance.status == 1)
        {
            panelShop.SetActive(true);
            panelSelectLevel.SetActive(false);
            btnChonItem.SetActive(true);
            imgCoin.SetActive(true);
            imgDiamon.SetActive(true);
            btnBack.SetActive(true);
            btnShop.SetActive(true);
        }
        // Status 0 opens the level grid with the item button and currency images hidden, and
        // leaves btnBack and btnShop as the scene authored them. Any other status value runs
        // neither block.
        if (GamemanagerControll.instance.status == 0)
        {
            btnChonItem.SetActive(false);
            panelShop.SetActive(false);
            panelSelectLevel.SetActive(true);
            imgCoin.SetActive(false);
            imgDiamon.SetActive(false);
        }

        // Clears the Dachon flag of the first five ItemChon entries on every visit. The table must
        // hold at least five entries, or the loop throws an out-of-range exception.
        for (int i = 0; i < 5; i++)
        {
            ManagerData.instance.ItemChon.itemChon[i].Dachon = false;
        }

        // Sets Soluong of the first ten shop entries back to 0 on each load, so a count made
        // during an earlier visit starts again from zero. The table needs at least ten entries.
        for (int i = 0; i < 10; i++)
        {
            ManagerData.instance.ItemShop.item[i].Soluong = 0;
        }

        // The blocks below are independent and add up: every block whose threshold is at most
        // levelUnlock runs. With levelUnlock 4, the blocks for 2, 3 and 4 run, hiding unlock2 to
        // unlock4 and turning on sao1 to sao9. A missing key reads as 0, so no block runs.
        if (PlayerPrefs.GetInt("levelUnlock") >= 2)
        {
            unlock2.SetActive(false);
            sao1.SetActive(true);
            sao2.SetActive(true);
            sao3.SetActive(true);
            ssao1.SetActive(false);
            ssao2.SetActive(false);
            ssao3.SetActive(false);
        }
        if (PlayerPrefs.GetInt("levelUnlock") >= 3)
        {
            unlock3.SetActive(false);
            sao4.SetActive(true);
            sao5.SetActive(true);
            sao6.SetActive(true);
            ssao4.SetActive(false);
            ssao5.SetActive(false);
            ssao6.SetActive(false);
        }
        if (PlayerPrefs.GetInt("levelUnlock") >= 4)
        {
            unlock4.SetActive(false);
            sao7.SetActive(true);
            sao8.SetActive(true);
            sao9.SetActive(true);
            ssao7.SetActive(false);
            ssao8.SetActive(false);
            ssao9.SetActive(false);
        }
        if (PlayerPrefs.GetInt("levelUnlock") >= 5)
        {
            unlock5.SetActive(false);
            sao10.SetActive(true);
            sao11.SetActive(true);
            sao12.SetActive(true);
            ssao10.SetActive(false);
            ssao11.SetActive(false);
            ssao12.SetActive(false);
        }
        if (PlayerPrefs.GetInt("levelUnlock") >= 6)
        {
            unlock6.SetActive(false);
            sao13.SetActive(true);
            sao14.SetActive(true);
            sao15.SetActive(true);
            ssao13.SetActive(false);
            ssao14.SetActive(false);
            ssao15.SetActive(false);
        }
        if (PlayerPrefs.GetInt("levelUnlock") >= 7)
        {
            unlock7.SetActive(false);
            sao16.SetActive(true);
            sao17.SetActive(true);
            sao18.SetActive(true);
            ssao16.SetActive(false);
            ssao17.SetActive(false);
            ssao18.SetActive(false);
        }
        if (PlayerPrefs.GetInt("levelUnlock") >= 8)
        {
            unlock8.SetActive(false);
            sao19.SetActive(true);
            sao20.SetActive(true);
            sao21.SetActive(true);
            ssao19.SetActive(false);
            ssao20.SetActive(false);
            ssao21.SetActive(false);
        }
        if (PlayerPrefs.GetInt("levelUnlock") >= 9)
        {
            unlock9.SetActive(false);
            sao22.SetActive(true);
            sao23.SetActive(true);
            sao24.SetActive(true);
            ssao22.SetActive(false);
            ssao23.SetActive(false);
            ssao24.SetActive(false);
        }
        if (PlayerPrefs.GetInt("levelUnlock") >= 10)
        {
            unlock10.SetActive(false);
            sao25.SetActive(true);
            sao26.SetActive(true);
            sao27.SetActive(true);
            ssao25.SetActive(false);
            ssao26.SetActive(false);
            ssao27.SetActive(false);
        }
        if (PlayerPrefs.GetInt("levelUnlock") >= 11)
        {
            unlock11.SetActive(false);
            sao28.SetActive(true);
            sao29.SetActive(true);
            sao30.SetActive(true);
            ssao28.SetActive(false);
            ssao29.SetActive(false);
            ssao30.SetActive(false);
        }
        if (PlayerPrefs.GetInt("levelUnlock") >= 12)
        {
            unlock12.SetActive(false);
            sao31.SetActive(true);
            sao32.SetActive(true);
            sao33.SetActive(true);
            ssao31.SetActive(false);
            ssao32.SetActive(false);
            ssao33.SetActive(false);
        }
        if (PlayerPrefs.GetInt("levelUnlock") >= 13)
        {
            unlock13.SetActive(false);
            sao34.SetActive(true);
            sao35.SetActive(true);
            sao36.SetActive(true);
            ssao34.SetActive(false);
            ssao35.SetActive(false);
            ssao36.SetActive(false);
        }
        if (PlayerPrefs.GetInt("levelUnlock") >= 14)
        {
            unlock14.SetActive(false);
            sao37.SetActive(true);
            sao38.SetActive(true);
            sao39.SetActive(true);
            ssao37.SetActive(false);
            ssao38.SetActive(false);
            ssao39.SetActive(false);
        }
        if (PlayerPrefs.GetInt("levelUnlock") >= 15)
        {
            unlock15.SetActive(false);
            sao40.SetActive(true);
            sao41.SetActive(true);
            sao42.SetActive(true);
            ssao40.SetActive(false);
            ssao41.SetActive(false);
            ssao42.SetActive(false);
        }
        if (PlayerPrefs.GetInt("levelUnlock") >= 16)
        {
            unlock16.SetActive(false);
            sao43.SetActive(true);
            sao44.SetActive(true);
            sao45.SetActive(true);
            ssao43.SetActive(false);
            ssao44.SetActive(false);
            ssao45.SetActive(false);
        }
        if (PlayerPrefs.GetInt("levelUnlock") >= 17)
        {
            unlock17.SetActive(false);
            sao46.SetActive(true);
            sao47.SetActive(true);
            sao48.SetActive(true);
            ssao46.SetActive(false);
            ssao47.SetActive(false);
            ssao48.SetActive(false);
        }
        if (PlayerPrefs.GetInt("levelUnlock") >= 18)
        {
            unlock18.SetActive(false);
            sao49.SetActive(true);
            sao50.SetActive(true);
            sao51.SetActive(true);
            ssao49.SetActive(false);
            ssao50.SetActive(false);
            ssao51.SetActive(false);
        }
        if (PlayerPrefs.GetInt("levelUnlock") >= 19)
        {
            unlock19.SetActive(false);
            sao52.SetActive(true);
            sao53.SetActive(true);
            sao54.SetActive(true);
            ssao52.SetActive(false);
            ssao53.SetActive(false);
            ssao54.SetActive(false);
        }
        if (PlayerPrefs.GetInt("levelUnlock") >= 20)
        {
            unlock20.SetActive(false);
            sao55.SetActive(true);
            sao56.SetActive(true);
            sao57.SetActive(true);
            ssao55.SetActive(false);
            ssao56.SetActive(false);
            ssao57.SetActive(false);
        }
        // Same rule as the other blocks: levelUnlock 21 hides unlock21 and turns on level 20's
        // set, sao58 to sao60.
        if (PlayerPrefs.GetInt("levelUnlock") >=21)
        {
            unlock21.SetActive(false);
            sao58.SetActive(true);
            sao59.SetActive(true);
            sao60.SetActive(true);
            ssao58.SetActive(false);
            ssao59.SetActive(false);
            ssao60.SetActive(false);
        }
        if (PlayerPrefs.GetInt("levelUnlock") >= 22)
        {
            unlock22.SetActive(false);
            sao61.SetActive(true);
            sao62.SetActive(true);
            sao63.SetActive(true);
            ssao61.SetActive(false);
            ssao62.SetActive(false);
            ssao63.SetActive(false);

        }
        if (PlayerPrefs.GetInt("levelUnlock") >= 23)
        {
            unlock23.SetActive(false);
            sao64.SetActive(true);
            sao65.SetActive(true);
            sao66.SetActive(true);
            ssao64.SetActive(false);
            ssao65.SetActive(false);
            ssao66.SetActive(false);

        }
        if (PlayerPrefs.GetInt("levelUnlock") >= 24)
        {
            unlock24.SetActive(false);
            sao67.SetActive(true);
            sao68.SetActive(true);
            sao69.SetActive(true);
            ssao67.SetActive(false);
            ssao68.SetActive(false);
            ssao69.SetActive(false);

        }
        if (PlayerPrefs.GetInt("levelUnlock") >= 25)
        {
            unlock25.SetActive(false);
            sao70.SetActive(true);
            sao71.SetActive(true);
            sao72.SetActive(true);
            ssao70.SetActive(false);
            ssao71.SetActive(false);
            ssao72.SetActive(false);

        }
        if (PlayerPrefs.GetInt("levelUnlock") >= 26)
        {
            unlock26.SetActive(false);
            sao73.SetActive(true);
            sao74.SetActive(true);
            sao75.SetActive(true);
            ssao73.SetActive(false);
            ssao74.SetActive(false);
            ssao75.SetActive(false);

        }
        if (PlayerPrefs.GetInt("levelUnlock") >= 27)
        {
            unlock27.SetActive(false);
            sao76.SetActive(true);
            sao77.SetActive(true);
            sao78.SetActive(true);
            ssao76.SetActive(false);
            ssao77.SetActive(false);
            ssao78.SetActive(false);

        }
        if (PlayerPrefs.GetInt("levelUnlock") >= 28)
        {
            unlock28.SetActive(false);
            sao79.SetActive(true);
            sao80.SetActive(true);
            sao81.SetActive(true);
            ssao79.SetActive(false);
            ssao80.SetActive(false);
            ssao81.SetActive(false);

        }
        if (PlayerPrefs.GetInt("levelUnlock") >= 29)
        {
            unlock29.SetActive(false);
            sao82.SetActive(true);
            sao83.SetActive(true);
            sao84.SetActive(true);
            ssao82.SetActive(false);
            ssao83.SetActive(false);
            ssao84.SetActive(false);

        }
        if (PlayerPrefs.GetInt("levelUnlock") >= 30)
        {
            unlock30.SetActive(false);
            sao85.SetActive(true);
            sao86.SetActive(true);
            sao87.SetActive(true);
            ssao85.SetActive(false);
            ssao86.SetActive(false);
            ssao87.SetActive(false);

        }
        // This last threshold has no lock object, since the lock fields stop at unlock30. It only
        // switches level 30's set, so sao88 to sao90 turn on only once levelUnlock passes 30.
        if (PlayerPrefs.GetInt("levelUnlock") >= 31)
        {
            sao88.SetActive(true);
            sao89.SetActive(true);
            sao90.SetActive(true);
            ssao88.SetActive(false);
            ssao89.SetActive(false);
            ssao90.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update() {
    }

    /// <summary>
    /// Shows the shop view without changing GamemanagerControll.instance.status, so reloading the
    /// scene reopens whichever view the stored status selects.
    /// </summary>
    public void ShowPanelShop() {
        panelShop.SetActive(true);
        panelSelectLevel.SetActive(false);
        btnChonItem.SetActive(true);
        imgCoin.SetActive(true);
        imgDiamon.SetActive(true);
        btnBack.SetActive(true);
        btnShop.SetActive(true);
    }

    public void ClosePanelShop() {
        // Setting status to 0 makes the next Start of this scene open on the level grid. Unlike
        // the status-0 block in Start, this also turns btnBack and btnShop on.
        GamemanagerControll.instance.status = 0;
        btnChonItem.SetActive(false);
        panelShop.SetActive(false);
        panelSelectLevel.SetActive(true);
        imgCoin.SetActive(false);
        imgDiamon.SetActive(false);
        btnBack.SetActive(true);
        btnShop.SetActive(true);
    }

    public void Backmenu() {
        // Loads by scene name, so a scene called Menu must be in the build's scene list. This
        // object is destroyed along with the current scene.
        SceneManager.LoadScene("Menu");
    }

    public void showConfirm() {
    }

    public void closeConfirm() {
        // Hides the confirmation and turns the currency images and item button back on. confirmbuy
        // ends here whether or not any entry matched.
        imgConfirm.SetActive(false);
        imgCoin.SetActive(true);
        imgDiamon.SetActive(true);
        btnChonItem.SetActive(true);
    }

    /// <summary>
    /// The confirmation's yes: pays for the entry that ButtonBuy marked (entries 2 to 9 in
    /// diamonds), adds one to it, counts the balance down and adds one (a single) or three (a
    /// pack) to the booster's count, which the panel shows now and on the next visit.
    /// </summary>
    public void confirmbuy() {
        // The list position i also decides the currency and the booster slot below, so the order
        // of itemList has to match the price groups and slot pairs used in this loop.
        for (int i = 0; i < ShopManager.shopmanagerInstance.itemList.Count; i++)
        {
            // Takes entry i from the ShopItem at list position i, so the list position and the
            // entry index move together.
            Item item = ShopManager.shopmanagerInstance.itemList[i].item[i];
            // Both the id chosen elsewhere and the entry's buy flag must match. Clearing buy
            // straight away means a second confirm without a new selection charges nothing.
            if (item.Id == ShopManager.shopmanagerInstance.idbuy && item.buy)
            {
                item.buy = false;
                item.Soluong += 1;
                if (i >= 2 && i <= 9)
                {
                    // Reads the balance fresh from GamemanagerControll instead of the cached
                    // field. ExceptDiamon is given the cost, the text and the balance before
                    // subtraction, then the reduced value is saved back.
                    Diamon = GamemanagerControll.instance.getDiamon();
                    Utils.instance.ExceptDiamon(item.DiamonBuy, txtDiamon, Diamon);
                    Diamon -= item.DiamonBuy;
                    GamemanagerControll.instance.setDiamon(Diamon);
                }
                else
                {
                    // Every other position, including 0, 1 and anything past 9, pays in coins in
                    // the same order: read, pass to Utils, subtract, save.
                    Coin = GamemanagerControll.instance.getCoin();
                    Utils.instance.ExceptCoin(item.CoinBuy, txtCoin, Coin);
                    Coin -= item.CoinBuy;
                    GamemanagerControll.instance.setCoin(Coin);
                }
                // Two shop positions feed one slot: i / 2 pairs positions 0 and 1, 2 and 3, and so
                // on. For i = 5, id is 2 and the odd index adds 3, so a SoluongDamua of 4 becomes
                // 7. For i = 4, the even index adds 1, giving 5.
                int id = i / 2;
                // SoluongDamua is read from entry id of list element id, the same
                // index-equals-position lookup used for the shop entries.
                int soluong = ChonItemManager.instance.ListItemChon[id].itemChon[id].SoluongDamua + (i % 2 == 0 ? 1 : 3);
                // The new count is written both to ChonItemManager and to the gameplay table, so
                // the two agree after a purchase.
                ChonItemManager.instance.UpdateItem(id, soluong);
                ManagerData.instance.ItemGamePlay.ItemPlay[id].Num = soluong;
            }
        }
        closeConfirm();
    }

    public void ShowPanelChonItem() {



        // Only turns the selection panel on; the currency images and buttons keep their current
        // state.
        panelChonItem.SetActive(true);
    }

    public void ClosePanelChonItem() {
        panelChonItem.SetActive(false);
    }

    //Chọn Stage
    public void NextStage1() {
        // levelSelect carries the chosen level out of this scene. Only stage 1 also writes
        // levelUnlock, raising a missing key or a value of 0 to 1 and leaving higher progress as
        // it is.
        PlayerPrefs.SetInt("levelSelect", 1);
        if (PlayerPrefs.GetInt("levelUnlock") <= 1)
        {
            PlayerPrefs.SetInt("levelUnlock", 1);
        }
        SceneManager.LoadScene("GamePlay");
    }

    public void NextStage2() {
        // Stages 2 to 30 write only levelSelect and then load GamePlay. None of them checks
        // levelUnlock itself.
        PlayerPrefs.SetInt("levelSelect", 2);
        Debug.Log("@@");
        SceneManager.LoadScene("GamePlay");

    }

    public void NextStage3() {
        PlayerPrefs.SetInt("levelSelect", 3);

        SceneManager.LoadScene("GamePlay");
    }

    public void NextStage4() {
        PlayerPrefs.SetInt("levelSelect", 4);
        SceneManager.LoadScene("GamePlay");
    }

    public void NextStage5() {
        PlayerPrefs.SetInt("levelSelect", 5);
        SceneManager.LoadScene("GamePlay");
    }

    public void NextStage6() {
        PlayerPrefs.SetInt("levelSelect", 6);
        SceneManager.LoadScene("GamePlay");
    }

    public void NextStage7() {
        PlayerPrefs.SetInt("levelSelect", 7);
        SceneManager.LoadScene("GamePlay");
    }

    public void NextStage8() {
        PlayerPrefs.SetInt("levelSelect", 8);
        SceneManager.LoadScene("GamePlay");
    }

    public void NextStage9() {
        PlayerPrefs.SetInt("levelSelect", 9);
        SceneManager.LoadScene("GamePlay");
    }

    public void NextStage10() {
        PlayerPrefs.SetInt("levelSelect", 10);
        SceneManager.LoadScene("GamePlay");
    }
    /// <summary>
    /// Levels 11 to 30 follow the same pattern.
    /// </summary>
    public void NextStage11()
    {
        PlayerPrefs.SetInt("levelSelect", 11);
        Debug.Log("@@");
        SceneManager.LoadScene("GamePlay");

    }

    public void NextStage12()
    {
        PlayerPrefs.SetInt("levelSelect", 12);

        SceneManager.LoadScene("GamePlay");
    }

    public void NextStage13()
    {
        PlayerPrefs.SetInt("levelSelect", 13);
        SceneManager.LoadScene("GamePlay");
    }

    public void NextStage14()
    {
        PlayerPrefs.SetInt("levelSelect", 14);
        SceneManager.LoadScene("GamePlay");
    }

    public void NextStage15()
    {
        PlayerPrefs.SetInt("levelSelect", 15);
        SceneManager.LoadScene("GamePlay");
    }

    public void NextStage16()
    {
        PlayerPrefs.SetInt("levelSelect", 16);
        SceneManager.LoadScene("GamePlay");
    }

    public void NextStage17()
    {
        PlayerPrefs.SetInt("levelSelect", 17);
        SceneManager.LoadScene("GamePlay");
    }

    public void NextStage18()
    {
        PlayerPrefs.SetInt("levelSelect", 18);
        SceneManager.LoadScene("GamePlay");
    }

    public void NextStage19()
    {
        PlayerPrefs.SetInt("levelSelect", 19);
        SceneManager.LoadScene("GamePlay");
    }

    public void NextStage20()
    {
        PlayerPrefs.SetInt("levelSelect", 20);
        Debug.Log("@@");
        SceneManager.LoadScene("GamePlay");
    }

    public void NextStage21()
    {
        PlayerPrefs.SetInt("levelSelect", 21);
        SceneManager.LoadScene("GamePlay");
    }

    public void NextStage22()
    {
        PlayerPrefs.SetInt("levelSelect", 22);
        SceneManager.LoadScene("GamePlay");
    }

    public void NextStage23()
    {
        PlayerPrefs.SetInt("levelSelect", 23);
        SceneManager.LoadScene("GamePlay");
    }

    public void NextStage24()
    {
        PlayerPrefs.SetInt("levelSelect", 24);
        SceneManager.LoadScene("GamePlay");
    }

    public void NextStage25()
    {
        PlayerPrefs.SetInt("levelSelect", 25);
        SceneManager.LoadScene("GamePlay");
    }

    public void NextStage26()
    {
        PlayerPrefs.SetInt("levelSelect", 26);
        SceneManager.LoadScene("GamePlay");
    }

    public void NextStage27()
    {
        PlayerPrefs.SetInt("levelSelect", 27);
        SceneManager.LoadScene("GamePlay");
    }

    public void NextStage28()
    {
        PlayerPrefs.SetInt("levelSelect", 28);
        SceneManager.LoadScene("GamePlay");
    }

    public void NextStage29()
    {
        PlayerPrefs.SetInt("levelSelect", 29);
        SceneManager.LoadScene("GamePlay");
    }

    public void NextStage30()
    {
        // 30 is the highest levelSelect value written here. Each method hard-codes its own number,
        // so a button wired to the wrong method starts the wrong level.
        PlayerPrefs.SetInt("levelSelect", 30);
        SceneManager.LoadScene("GamePlay");
    }
}
