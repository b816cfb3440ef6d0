/*
 * Whole runs of level 1. One wins through all three waves and logs every spawn, one fights a
 * single enemy in its lane, and one lets an enemy reach the base. Level1 opens stage 1 from the
 * menu with one character chosen and the chooser closed. Game shortcuts the scene singleton, read
 * after each step.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests
{
    static GameSceneControl Game { get { return GameSceneControl.instance; } }

    static Harness Level1(int character)
    {
        var h = new Harness();
        h.Run("wait 0.2", "Menu.goPlay", "SelectLevelMap.NextStage1", "CharacterManager.ChonChar " + character, "wait 0.2",
            "GameSceneControl.ClosePanelChonChar");
        return h;
    }

    [Fact]
    public void LevelOnePlaysThroughItsWavesToTheWin()
    {
        using var h = Level1(0);
        Assert.Contains("txtDiamon: " + StringUI.TiengAnh.txtDiamon, h.Screen());
        // A shooter in each lane, as the buy money allows.
        h.Run("drag CharBtnFocusHolder#0 SlotLand#0", "drag CharBtnFocusHolder#0 SlotLand#1");
        // When each enemy came, and its lane, layer, sorting order and kind.
        var spawns = new List<(float time, int lane, int layer, int order, int kind)>();
        float time = 0.1f;
        // Steps of 0.1 s until the win panel shows, up to 100 s.
        for (; time < 100 && !Game.panelWin.activeSelf; time += 0.1f)
        {
            if (time > 7 && time < 7.1f) h.Run("drag CharBtnFocusHolder#0 SlotLand#2");
            if (time > 14 && time < 14.1f) h.Run("drag CharBtnFocusHolder#0 SlotLand#3");
            if (time > 21 && time < 21.1f) h.Run("drag CharBtnFocusHolder#0 SlotLand#4");
            h.Run("wait 0.1");
            // Only enemies appended since the last step are logged, each with its lane taken as y
            // / 2.
            spawns.AddRange(Game.ListNumberEnemy.Skip(spawns.Count).Select(e => (time, (int)e.transform.position.y / 2, e.layer,
                e.GetComponent<MeshRenderer>().sortingOrder, e.GetComponent<Enemy>().IDEnemy)));
        }
        var level = Host.assets.infor.inforLevel[1];
        // Spawn times split the waves: before 20 s, before 60 s, and later.
        var waves = spawns.GroupBy(s => s.time < 20 ? 1 : s.time < 60 ? 2 : 3).ToList();
        Assert.Equal(new[] { level.NumEnemy1, level.NumEnemy2, level.NumEnemy3 }, waves.Select(w => w.Count()));
        // The first enemy comes about 7 s in and the next about 4 s after it.
        Assert.InRange(spawns[0].time, 6.8f, 7.2f);
        Assert.InRange(spawns[1].time - spawns[0].time, 3.9f, 4.1f);
        // Lane 0 gets layer Enemy1 and order 7; lane 4 gets Enemy5 and order 11.
        Assert.All(spawns, s => Assert.Equal(LayerMask.NameToLayer("Enemy" + (s.lane + 1)), s.layer));
        Assert.All(spawns, s => Assert.Equal(7 + s.lane, s.order));
        Assert.Equal(new[] { 0, 1, 2, 3, 4 }, waves[2].Select(s => s.lane).OrderBy(l => l));
        Assert.All(waves[2], s => Assert.Equal(1, s.kind));

        // The win: the next level opens, and the rewards are kept and shown.
        Assert.True(Game.panelWin.activeSelf);
        // Eight seconds after the win the next level is unlocked and the rewards are stored: 1000
        // + 100 coins and 5 + 4 diamonds.
        h.Run("wait 8");
        Assert.Equal(2, PlayerPrefs.GetInt("levelUnlock"));
        Assert.Equal(1100, GamemanagerControll.instance.getCoin());
        Assert.Equal(9, GamemanagerControll.instance.getDiamon());
        var screen = h.Screen();
        Assert.Contains("txtCoinWin: 100", screen);
        Assert.Contains("txtDiamonWin:  4", screen);
        Assert.Contains("btnhome", screen);
        // Back on the map, level 2's lock is gone, the sao3 star shows and the coins read 1.100.
        h.Run("GameSceneControl.NextLevel");
        screen = h.Screen();
        Assert.DoesNotContain("unlock2", screen);
        Assert.Contains("sao3", screen);
        Assert.Contains("txtCoin: 1.100", screen);
    }

    [Fact]
    public void FightsHurtBothSidesAndPayOnDeath()
    {
        using var h = Level1(1);
        while (Game.ListNumberEnemy.Count == 0) h.Run("wait 0.1");
        var enemy = Game.ListNumberEnemy[0].GetComponent<Enemy>();
        int lane = (int)enemy.transform.position.y / 2;
        // Slot 35 + lane is in column 7 of the enemy's lane, since each column holds five slots.
        var slot = Harness.Get<SlotLand>(35 + lane);
        h.Run("drag CharBtnFocusHolder#0 SlotLand#" + (35 + lane), "wait 0.1");
        var slasher = slot.player.GetComponent<Slasher>();
        int mau = slasher.Mau, money = Game.intTienmuaPlayer;
        // With level 1 unlocked, an enemy gains 15% of its base, a character 5%.
        Assert.Equal(new[] { 69, 115 }, new[] { enemy.Mau, mau });
        float alpha = 1;
        // Steps of 0.02 s while the enemy lives, keeping the lowest alpha of the Slasher's sprite;
        // the enemy never gets past the Slasher.
        while (enemy.Mau > 0)
        {
            h.Run("wait 0.02");
            alpha = System.Math.Min(alpha, slasher.GetComponent<SpriteRenderer>().color.a);
            Assert.True(enemy.transform.position.x > slasher.transform.position.x);
        }
        // Each hit takes the enemy's attack less the character's armour.
        Assert.True(slasher.Mau < mau);
        Assert.Equal(0, (mau - slasher.Mau) % (enemy.TanCong - slasher.Giap));
        // At some point during the fight the hit Slasher's sprite went fully transparent.
        Assert.Equal(0, alpha);
        // The kill's reward comes 0.7 s after the death; the buy money also rises by 50 every 7 s.
        money = Game.intTienmuaPlayer;
        h.Run("wait 0.6");
        // After 0.6 s only the periodic rises have come in, so the change is a multiple of 50.
        Assert.Equal(0, (Game.intTienmuaPlayer - money) % 50);
        h.Run("wait 0.2");
        // By 0.8 s the remainder over 50 is kind 0's kill reward.
        Assert.Equal(Host.assets.infor.inforEnemy[0].TienThuDuocKhiDie, (Game.intTienmuaPlayer - money) % 50);
        h.Run("wait 0.2");
        Assert.True(enemy == null);

        // A hit of health plus armour takes exactly all health; the Slasher is destroyed within
        // 1.1 s and its slot freed.
        slasher.TruMauPlayer(slasher.Mau + slasher.Giap);
        h.Run("wait 1.1");
        Assert.True(slasher == null);
        Assert.False(slot.State);
    }

    [Fact]
    public void AnEnemyAtTheBaseEndsTheGame()
    {
        using var h = Level1(0);
        // Thirty seconds pass without game over while the first enemy walks toward the base.
        h.Run("wait 30");
        Assert.DoesNotContain("panelGameOver", h.Screen());
        while (Game.ListNumberEnemy[0].transform.position.x >= 1.5f) h.Run("wait 0.02");
        h.Run("wait 1.9");
        Assert.DoesNotContain("panelGameOver", h.Screen());
        Assert.Contains("homeatk", h.Screen());
        h.Run("wait 0.2");
        Assert.Contains("panelGameOver", h.Screen());
        Assert.Equal(0, Time.timeScale);
    }
}
