/*
 * Tests of the shop and the booster chooser. They cover row contents, confirmed purchases and
 * their payment, refusals, and ticking boosters into a level. Shop opens the shop from a fresh
 * menu, so the balance is the first-start grant of 1000 coins and 5 diamonds. Boosters gives the
 * chooser's owned and ticked state for each holder.
 */
using System.Linq;
using Xunit;

public class ShopTests
{
    static Harness Shop()
    {
        var h = new Harness();
        h.Run("wait 0.2", "Menu.goShop");
        return h;
    }

    static ChonItem Boosters { get { return Host.assets.chonItem; } }

    [Fact]
    public void ShopRowsShowTheirEntriesAndPrices()
    {
        using var h = Shop();
        // Ten rows: row 1 is priced only in coins (250), row 9 only in diamonds (25), and buy
        // button k buys entry k.
        var rows = Enumerable.Range(0, 10).Select(k => Harness.Get<ItemHolder>(k)).ToList();
        Assert.Equal("Health x1", rows[0].txtNameItem.text);
        Assert.Equal("250", rows[1].txtCoin.text);
        Assert.False(rows[1].txtDiamon.gameObject.activeSelf);
        Assert.Equal("25", rows[9].txtDiamon.text);
        Assert.False(rows[9].txtCoin.gameObject.activeSelf);
        Assert.Equal(Enumerable.Range(0, 10), Enumerable.Range(0, 10).Select(k => Harness.Get<ButtonBuy>(k).idItemBuy));
    }

    [Fact]
    public void ConfirmedPurchasesPayAndCountTheBooster()
    {
        using var h = Shop();
        // A buy waits for confirmation; the balance shown then steps toward the new value: 990 at
        // once and 900 by 0.5 s.
        h.Run("ButtonBuy#0.BuyItem");
        var screen = h.Screen();
        Assert.Contains("imgConfirm", screen);
        Assert.Contains("txtConfirm2: " + StringUI.TiengAnh.txtStringBy, screen);
        h.Run("SelectLevelMap.confirmbuy");
        Assert.DoesNotContain("imgConfirm", h.Screen());
        Assert.Contains("txtCoin: 990", h.Screen());
        h.Run("wait 0.5");
        Assert.Contains("txtCoin: 900", h.Screen());
        Assert.Equal(900, GamemanagerControll.instance.getCoin());

        // Entries 0, 0, 1 and 2 cost 100, 100 and 250 coins (900 → 550), with entry 2 paid by 2
        // diamonds (5 → 3).
        h.Run("ButtonBuy#0.BuyItem", "SelectLevelMap.confirmbuy", "ButtonBuy#1.BuyItem", "SelectLevelMap.confirmbuy");
        h.Run("ButtonBuy#2.BuyItem", "SelectLevelMap.confirmbuy", "wait 0.5");
        Assert.Equal(550, GamemanagerControll.instance.getCoin());
        Assert.Equal(3, GamemanagerControll.instance.getDiamon());
        Assert.Contains("txtDiamon: 3", h.Screen());
        h.Run("SelectLevelMap.ShowPanelChonItem");
        // Holder 0 owns 1 + 1 + 3 = 5 and holder 1 owns one.
        Assert.Equal(new[] { "txtSoLuongDamua: 5", "txtSoLuongDamua: 1" }, h.Screen().Where(l => l.StartsWith("txtSoLuongDamua")).Take(2));

        // A later visit adds to what is owned (5 + 1), and so does a level's leftover (6 - 1 + 3).
        h.Run("SelectLevelMap.Backmenu", "Menu.goShop");
        Assert.Contains("txtCoin: 550", h.Screen());
        h.Run("ButtonBuy#0.BuyItem", "SelectLevelMap.confirmbuy", "SelectLevelMap.ShowPanelChonItem");
        Assert.Equal("6", ChonItemManager.instance.ListItemChonHolder[0].txtSoLuongDamua.text);
        h.Run("ChonItemHolder#0.Chon", "SelectLevelMap.NextStage1", "CharacterManager.ChonChar 1", "wait 0.2", "GameSceneControl.ClosePanelChonChar",
            "drag CharBtnFocusHolder#0 SlotLand#0", "wait 0.1", "drag ItemGameHolder#0 SlotLand#0", "GameSceneControl.Shop");
        h.Run("ButtonBuy#1.BuyItem", "SelectLevelMap.confirmbuy", "SelectLevelMap.ShowPanelChonItem");
        Assert.Equal("8", ChonItemManager.instance.ListItemChonHolder[0].txtSoLuongDamua.text);
        h.Run("ChonItemHolder#0.Chon", "SelectLevelMap.NextStage1");
        // Every owned booster of a ticked holder goes into the level's bar.
        Assert.Equal("8", ItemGameManager.instance.ListItemHolderGame[0].txtNum.text);
    }

    [Fact]
    public void NothingIsTakenWithoutMoneyOrConfirmation()
    {
        using var h = Shop();
        // Entry 9 costs 25 diamonds and only 5 are owned, so no confirmation opens.
        h.Run("ButtonBuy#9.BuyItem");
        Assert.DoesNotContain("imgConfirm", h.Screen());
        // Cancelling the confirmation leaves the balances and the owned count untouched.
        h.Run("ButtonBuy#0.BuyItem", "SelectLevelMap.closeConfirm", "wait 0.5");
        Assert.DoesNotContain("imgConfirm", h.Screen());
        Assert.Equal(1000, GamemanagerControll.instance.getCoin());
        Assert.Equal(5, GamemanagerControll.instance.getDiamon());
        Assert.Equal(0, Boosters.itemChon[0].SoluongDamua);
    }

    [Fact]
    public void TickedBoostersGoIntoTheLevel()
    {
        using var h = Shop();
        h.Run("ButtonBuy#1.BuyItem", "SelectLevelMap.confirmbuy", "SelectLevelMap.ShowPanelChonItem");
        // A holder with none owned can't be ticked.
        h.Run("ChonItemHolder#1.Chon");
        Assert.False(Boosters.itemChon[1].Dachon);
        // A second tick takes the tick off again.
        h.Run("ChonItemHolder#0.Chon", "ChonItemHolder#0.Chon");
        Assert.False(Boosters.itemChon[0].Dachon);
        h.Run("ChonItemHolder#0.Chon");
        Assert.True(Boosters.itemChon[0].Dachon);
        Assert.Contains("imgTick", h.Screen());
        h.Run("ChonItemManager.close");
        Assert.DoesNotContain("panelChonItem", h.Screen());
        Assert.True(Boosters.itemChon[0].Dachon);

        // The three owned boosters go into the level; the unticked holder's bar button is
        // disabled.
        h.Run("SelectLevelMap.NextStage1");
        var bar = ItemGameManager.instance.ListItemHolderGame;
        Assert.Equal("3", bar[0].txtNum.text);
        Assert.True(bar[0].enabled);
        Assert.False(bar[1].enabled);
    }
}
