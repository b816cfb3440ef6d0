/*
 * Tests of the menu and the map. They cover the first-start grant, the sound toggle, the exit
 * panel's language, navigation, the loading scene, the map's balances, locks and stars, and
 * opening every stage. Each test builds its own Harness, so prefs start from the given keys.
 * Volumes reads the volume of each AudioSource child under the AudioManager.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuMapTests
{
    // The eight sounds and the music.
    static float[] Volumes()
    {
        var audio = AudioManager.instance.transform;
        return Enumerable.Range(0, audio.childCount).Select(i => audio.GetChild(i).GetComponent<AudioSource>().volume).ToArray();
    }

    [Fact]
    public void FirstStartGrantsCoinsOnceTheMapIsOpened()
    {
        // With no prefs keys the play button appears after 1 s and the logo by 1.5 s, and the
        // grant gives 1000 coins and 5 diamonds.
        using var h = new Harness();
        Assert.DoesNotContain("btnPlay", h.Screen());
        h.Run("wait 1");
        Assert.Contains("btnPlay", h.Screen());
        Assert.DoesNotContain("Logo", h.Screen());
        h.Run("wait 0.5");
        Assert.Contains("Logo", h.Screen());
        Assert.Equal(1000, GamemanagerControll.instance.getCoin());
        Assert.Equal(5, GamemanagerControll.instance.getDiamon());

        // Until the map has been opened, every start grants again.
        GamemanagerControll.instance.setCoin(400);
        h.Boot("Menu");
        Assert.Equal(1000, GamemanagerControll.instance.getCoin());

        h.Run("Menu.goPlay");
        GamemanagerControll.instance.setCoin(400);
        h.Boot("Menu");
        Assert.Equal(400, GamemanagerControll.instance.getCoin());
        Assert.Equal(5, GamemanagerControll.instance.getDiamon());
    }

    [Fact]
    public void SoundChoiceHoldsAcrossVisits()
    {
        using var h = new Harness();
        // OffSound mutes every source and shows the off button; the choice still holds after a
        // visit to the map, and OnSound sets every volume back to 1.
        h.Run("Menu.OffSound");
        Assert.All(Volumes(), v => Assert.Equal(0, v));
        Assert.Contains("btnOffSound", h.Screen());
        Assert.DoesNotContain("btnOnSound", h.Screen());
        h.Run("Menu.goPlay", "SelectLevelMap.Backmenu");
        Assert.Contains("btnOffSound", h.Screen());
        Assert.All(Volumes(), v => Assert.Equal(0, v));
        h.Run("Menu.OnSound");
        Assert.All(Volumes(), v => Assert.Equal(1, v));
        Assert.Contains("btnOnSound", h.Screen());
        Assert.DoesNotContain("btnOffSound", h.Screen());
    }

    [Theory]
    [InlineData("en_US.UTF-8", StringUI.TiengAnh.txtQuitGame)]
    [InlineData("vi_VN.UTF-8", StringUI.TiengViet.txtQuitGame)]
    public void ExitPanelSpeaksTheSystemLanguage(string lang, string text)
    {
        // The Harness sets LANG, and the game picks its English or Vietnamese text from it.
        using var h = new Harness(lang: lang);
        h.Run("wait 0.2", "Menu.showpanel");
        Assert.Contains("txtQuit: " + text, h.Screen());
        // The exit panel is still showing 0.2 s after closepanel and is gone by 0.3 s.
        h.Run("Menu.closepanel", "wait 0.2");
        Assert.Contains("panelexit", h.Screen());
        h.Run("wait 0.1");
        Assert.DoesNotContain("panelexit", h.Screen());
        h.Run("Menu.exit", "wait 0.3");
        Assert.True(Application.isQuitting);
    }

    [Fact]
    public void PlayOpensTheLevelListAndShopTheShop()
    {
        using var h = new Harness();
        h.Run("Menu.goPlay");
        Assert.Contains("panelSelectLevel", h.Screen());
        Assert.DoesNotContain("panelShop", h.Screen());
        h.Run("SelectLevelMap.Backmenu", "Menu.goShop");
        Assert.Contains("panelShop", h.Screen());
        Assert.DoesNotContain("panelSelectLevel", h.Screen());
    }

    [Fact]
    public void LoadingBarFillsThenTheMapOpens()
    {
        // Started on the loading scene, the bar object is between x 4.2 and 4.6 at 2.5 s, and the
        // map has opened by 5.1 s.
        using var h = new Harness("LoadingMap");
        h.Run("wait 2.5");
        var loading = Harness.Get<LoadingMap>();
        Assert.Equal("LoadingMap", Engine.SceneName);
        Assert.InRange(loading.obj.transform.position.x, 4.2f, 4.6f);
        h.Run("wait 2.6");
        Assert.Equal("SelectMap", Engine.SceneName);
    }

    [Theory]
    [InlineData("en_US.UTF-8", StringUI.TiengAnh.txtSelectLevel)]
    [InlineData("vi_VN.UTF-8", StringUI.TiengViet.txtChonLevel)]
    public void MapShowsBalancesUnlockedLevelsAndStars(string lang, string dialog)
    {
        // The prefs give large balances, shown with dot grouping (12345 → 12.345), and unlock
        // levels up to 3.
        string[] keys = { "Coin=12345", "Diamon=1500", "levelUnlock=3", "dachoigameroi=1" };
        using var h = new Harness("Menu", lang, keys);
        h.Run("wait 0.2", "Menu.goPlay");
        var screen = h.Screen();
        Assert.Contains("txtCoin: 12.345", screen);
        Assert.Contains("txtDiamon: 1.500", screen);
        Assert.Contains("txtDialog: " + dialog, screen);
        // Level 3 has no lock overlay and level 4 has one; for the stars, sao6 and ssao7 show
        // while ssao6 and sao7 don't.
        Assert.DoesNotContain("unlock3", screen);
        Assert.Contains("unlock4", screen);
        Assert.Contains("sao6", screen);
        Assert.DoesNotContain("ssao6", screen);
        Assert.DoesNotContain("sao7", screen);
        Assert.Contains("ssao7", screen);
        // The lock overlay takes the click of a level not yet open.
        Assert.Contains("locked: SelectLevelMap.NextStage4", h.Run("SelectLevelMap.NextStage4"));
        Assert.Equal("SelectMap", Engine.SceneName);
        h.Run("SelectLevelMap.NextStage3");
        Assert.Equal("GamePlay", Engine.SceneName);

        // An earlier level, played again, sends its own waves.
        h.Run("GameSceneControl.NextLevel", "SelectLevelMap.NextStage1", "CharacterManager.ChonChar 0", "wait 0.2",
            "GameSceneControl.ClosePanelChonChar", "wait 19");
        var level = Host.assets.infor.inforLevel[1];
        Assert.Equal(level.NumEnemy1 + level.NumEnemy2 + level.NumEnemy3, GameSceneControl.instance.TempNum);
        Assert.Equal(level.NumEnemy1, GameSceneControl.instance.ListNumberEnemy.Count);
    }

    [Fact]
    public void EachStageOpensItsLevel()
    {
        // Every stage is unlocked, so each click opens GamePlay and records the stage number in
        // levelSelect.
        using var h = new Harness("SelectMap", "en_US.UTF-8", "levelUnlock=30");
        for (int n = 1; n <= 30; n++)
        {
            h.Run("SelectLevelMap.NextStage" + n);
            Assert.Equal("GamePlay", Engine.SceneName);
            Assert.Equal(n, PlayerPrefs.GetInt("levelSelect"));
            var screen = h.Screen();
            Assert.Contains("txtLevel:  " + n, screen);
            // The buy money starts at 100 per level, formatted as coins: level 12 starts with
            // 1.200.
            Assert.Contains("txtTienmuaplayer: " + Utils.instance.coin(100 * n), screen);
            // Level 30 matches no arena case and keeps the scene's one.
            Assert.Equal(new[] { "sandau" + (n < 30 ? n / 10 + 1 : 1) }, screen.Where(l => l.StartsWith("sandau")));
            h.Run("GameSceneControl.NextLevel");
        }
        // Playing every stage leaves levelUnlock at 30.
        Assert.Equal(30, PlayerPrefs.GetInt("levelUnlock"));
    }
}
