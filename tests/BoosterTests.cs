/*
 * Tests that drive a level through typed commands to check the boosters, the shovel and the reward
 * video. Level1 builds the shared setup from prefs with 1000 coins, 100 diamonds and dachoigameroi
 * set to 1. It buys and confirms each given shop entry, then ticks that entry's holder, opens
 * level 1 with character 1 and drags it onto slot 0. The order matters: entries must be bought
 * before the chooser panel is opened to tick them, and ticked before the stage opens. Game and Bar
 * read the scene's singleton and the in-level booster counts again after each command.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BoosterTests
{
    static GameSceneControl Game { get { return GameSceneControl.instance; } }
    static ItemGamePlay[] Bar { get { return Host.assets.itemGame.ItemPlay; } }

    // Level 1 with a Slasher on the first slot; the boosters given are bought and ticked.
    static Harness Level1(params int[] shopEntries)
    {
        var h = new Harness("Menu", "en_US.UTF-8", "Coin=1000", "Diamon=100", "dachoigameroi=1");
        h.Run("wait 0.2", "Menu.goShop");
        foreach (var k in shopEntries) h.Run("ButtonBuy#" + k + ".BuyItem", "SelectLevelMap.confirmbuy");
        h.Run("SelectLevelMap.ShowPanelChonItem");
        // Integer division maps shop entries onto chooser holders in pairs: entries 1, 2 and 4
        // tick holders 0, 1 and 2, and entries 6 and 9 tick holders 3 and 4.
        foreach (var k in shopEntries) h.Run("ChonItemHolder#" + k / 2 + ".Chon");
        h.Run("SelectLevelMap.NextStage1", "CharacterManager.ChonChar 1", "wait 0.2", "GameSceneControl.ClosePanelChonChar");
        h.Run("drag CharBtnFocusHolder#0 SlotLand#0", "wait 0.1");
        return h;
    }

    [Fact]
    public void BoostersRaiseACharactersStats()
    {
        using var h = Level1(1, 2, 4);
        var slasher = Harness.Get<SlotLand>(0).player.GetComponent<Slasher>();
        var item = Host.assets.infor.inforItem;
        int mau = slasher.Mau, giap = slasher.Giap, tancong = slasher.TanCong;

        // One drop costs one: the bar reads 3 1 1, then 2 1 1, then 2 0 0.
        h.Run("drag ItemGameHolder#0 SlotLand#0");
        Assert.Equal(mau + item.ItemMau, slasher.Mau);
        Assert.Contains("effect(Clone)", h.Screen());
        // Entry 1 filled holder 0 with three, so one drop leaves 2 in the bar and in the owned
        // count kept by the chooser.
        Assert.Equal(2, Bar[0].Num);
        Assert.Equal(2, Host.assets.chonItem.itemChon[0].SoluongDamua);
        Assert.Equal("2", ItemGameManager.instance.ListItemHolderGame[0].txtNum.text);
        Assert.Equal("1", ItemGameManager.instance.ListItemHolderGame[1].txtNum.text);

        h.Run("drag ItemGameHolder#1 SlotLand#0", "drag ItemGameHolder#2 SlotLand#0");
        Assert.Equal(giap + item.ItemBaove, slasher.Giap);
        Assert.Equal(tancong + item.ItemTangCong, slasher.TanCong);
        // A hit weaker than the armour takes nothing.
        slasher.TruMauPlayer(slasher.Giap - 1);
        Assert.Equal(mau + item.ItemMau, slasher.Mau);
        Assert.Equal(new[] { "2", "0", "0" }, new[] { 0, 1, 2 }.Select(k => ItemGameManager.instance.ListItemHolderGame[k].txtNum.text));

        // Spent, or never ticked: no drag.
        h.Run("drag ItemGameHolder#1 SlotLand#0", "drag ItemGameHolder#3 SlotLand#0");
        Assert.Equal(giap + item.ItemBaove, slasher.Giap);
        // No entry for holder 3 was bought or ticked, so its bar button stays disabled.
        Assert.False(ItemGameManager.instance.ListItemHolderGame[3].enabled);
    }

    [Fact]
    public void BoostersHurtAndFreezeEnemies()
    {
        using var h = Level1(6, 9);
        while (Game.ListNumberEnemy.Count < 2) h.Run("wait 0.1");
        var first = Game.ListNumberEnemy[0].GetComponent<Enemy>();
        var second = Game.ListNumberEnemy[1].GetComponent<Enemy>();
        h.Run("wait 0.5");
        int mau = second.Mau;

        // The damage booster kills it, and its buy money is paid (as for any kill the Slasher makes
        // meanwhile).
        int money = Game.intTienmuaPlayer, kills = Game.TempDem;
        // Holder 3 is the damage booster bought through entry 6; it is dropped on the second
        // enemy, Enemy#1.
        h.Run("drag ItemGameHolder#3 Enemy#1", "wait 1");
        // The enemy's health before the drop was within the booster's damage, so one drop is
        // enough to kill it.
        Assert.True(mau <= Host.assets.infor.inforItem.ItemSet);
        // Unity's overloaded equality reports a destroyed object as null.
        Assert.True(second == null);
        // The Slasher can kill the other enemy during the same second, so one or two kills are
        // counted.
        Assert.InRange(Game.TempDem - kills, 1, 2);
        Assert.Equal(money + (Game.TempDem - kills) * Host.assets.infor.inforEnemy[second.IDEnemy].TienThuDuocKhiDie, Game.intTienmuaPlayer);
        Assert.Equal(0, Bar[3].Num);

        // Holder 4 is the freeze booster from entry 9; one drop takes its three down to 2.
        h.Run("drag ItemGameHolder#4 Enemy#0");
        Assert.Equal(2, Bar[4].Num);
        float x = first.transform.position.x;
        h.Run("wait 2.5");
        // The enemy is still in place 2.5 s after the freeze and has moved left by 3.5 s, so the
        // freeze ends between those times.
        Assert.Equal(x, first.transform.position.x);
        h.Run("wait 1");
        Assert.True(first.transform.position.x < x);

        // Frozen again and again, it walks on to attack a character once a second.
        h.Run("drag ItemGameHolder#4 Enemy#0", "drag ItemGameHolder#4 Enemy#0", "wait 6.5");
        // Five slots per column: the column comes from x less 3 and the lane from y / 2, so x =
        // 4.x and y = 6 give 5 * 1 + 3 = slot 8.
        int slot = 5 * ((int)first.transform.position.x - 3) + (int)first.transform.position.y / 2;
        h.Run("drag CharBtnFocusHolder#0 SlotLand#" + slot, "wait 0.1");
        var slasher = Harness.Get<SlotLand>(slot).player.GetComponent<Slasher>();
        mau = slasher.Mau;
        while (first.Mau > 0) h.Run("wait 0.1");
        // The health lost, divided by the damage of one hit, counts the enemy's attacks while the
        // Slasher killed it: one or two.
        Assert.InRange((mau - slasher.Mau) / (first.TanCong - slasher.Giap), 1, 2);
    }

    [Fact]
    public void ShovelRemovesACharacterAndFreesItsSlot()
    {
        using var h = Level1();
        var slot = Harness.Get<SlotLand>(0);
        var placed = slot.player;
        // Dropping the shovel on slot 0 destroys its character and marks the slot free.
        h.Run("drag XengControl#0 SlotLand#0");
        Assert.True(placed == null);
        Assert.False(slot.State);
        // After 7 s of play the freed slot accepts a new character.
        h.Run("wait 7", "drag CharBtnFocusHolder#0 SlotLand#0");
        Assert.True(slot.player != null && slot.State);
    }

    [Fact]
    public void RewardVideoPaysOnlyThroughALoadedAd()
    {
        using var h = new Harness("Menu");
        // No prefs keys, so the first-start grant leaves 5 diamonds.
        h.Run("wait 0.2", "Menu.goPlay", "SelectLevelMap.NextStage1", "GameSceneControl.XemVideo");
        Assert.Contains("panelXemVideo", h.Screen());
        // With no ad loaded, XemQC shows the error text, and the LoiKetNoi panel is gone 0.6 s
        // later.
        h.Run("GameSceneControl.XemQC", "wait 0.4");
        Assert.Contains("txtError: " + StringUI.TiengAnh.txtError, h.Screen());
        h.Run("wait 0.2");
        Assert.DoesNotContain("LoiKetNoi", h.Screen());
        // The reward is no button: typed, it pays nothing.
        Assert.Contains("no such button", h.Run("ControlAdRewardVideo.Reward"));
        Assert.Equal(5, GamemanagerControll.instance.getDiamon());

        // Once an ad is loaded, one watch pays 15 diamonds (5 → 20) and swaps the video panel for
        // the success panel.
        MobileRewardAd.instance.rewardBasedVideoAd.Load();
        h.Run("GameSceneControl.XemQC");
        Assert.Equal(20, GamemanagerControll.instance.getDiamon());
        Assert.Contains("PanelSucssec", h.Screen());
        Assert.DoesNotContain("panelXemVideo", h.Screen());
        // A second loaded ad pays nothing until closePanelXemVideo has run; after that it pays 15
        // again (20 → 35).
        MobileRewardAd.instance.rewardBasedVideoAd.Load();
        h.Run("GameSceneControl.XemQC");
        Assert.Equal(20, GamemanagerControll.instance.getDiamon());

        MobileRewardAd.instance.rewardBasedVideoAd.Load();
        h.Run("GameSceneControl.closePanelXemVideo", "GameSceneControl.XemQC");
        Assert.Equal(35, GamemanagerControll.instance.getDiamon());
    }
}
