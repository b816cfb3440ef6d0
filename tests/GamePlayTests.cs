/*
 * Tests of a level's flow: pausing, the end buttons, filling the character bar, placing by drag,
 * and refusing a placement the buy money can't cover. Level opens the map from a fresh menu,
 * starts stage n and chooses each given character with a short wait after it. Money picks the one
 * buy-money line out of the show output.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class GamePlayTests
{
    // A new game on the map, then level n with the given characters chosen.
    static Harness Level(int n, params int[] characters)
    {
        var h = new Harness("Menu");
        h.Run("wait 0.2", "Menu.goPlay", "SelectLevelMap.NextStage" + n);
        foreach (var k in characters) h.Run("CharacterManager.ChonChar " + k, "wait 0.2");
        return h;
    }

    /// <summary>
    /// Single throws if no line, or more than one line, starts with the prefix, so the test fails
    /// then too.
    /// </summary>
    static string Money(Harness h) { return h.Screen().Single(l => l.StartsWith("txtTienmuaplayer")); }

    [Fact]
    public void PauseFreezesTheRisingBuyMoney()
    {
        using var h = Level(1, 0);
        // Level 1 starts with 100 buy money; 7.1 s later it has risen by 50.
        h.Run("GameSceneControl.ClosePanelChonChar", "wait 7.1");
        Assert.Equal("txtTienmuaplayer: 150", Money(h));
        // Ten paused seconds add nothing, and 7 s after resuming the money reaches 200, so paused
        // time doesn't count toward the next rise.
        h.Run("GameSceneControl.PauseGame", "wait 10");
        Assert.Contains("panelPause", h.Screen());
        Assert.Equal("txtTienmuaplayer: 150", Money(h));
        h.Run("GameSceneControl.ResumeGame", "wait 7");
        Assert.DoesNotContain("panelPause", h.Screen());
        Assert.Equal("txtTienmuaplayer: 200", Money(h));
    }

    [Fact]
    public void EndButtonsOpenTheirScenes()
    {
        using var h = Level(1);
        // RePlay reloads GamePlay, Shop opens the map with its shop panel, and GoHome returns to
        // Menu.
        h.Run("GameSceneControl.RePlay");
        Assert.Equal("GamePlay", Engine.SceneName);
        h.Run("GameSceneControl.Shop");
        Assert.Equal("SelectMap", Engine.SceneName);
        Assert.Contains("panelShop", h.Screen());
        h.Run("SelectLevelMap.NextStage1", "GameSceneControl.GoHome");
        Assert.Equal("Menu", Engine.SceneName);
    }

    [Fact]
    public void ChoosingCharactersFillsTheBarUpToFive()
    {
        using var h = Level(1);
        // Closing the chooser with nothing chosen shows a notice for about a second and keeps the
        // chooser open.
        h.Run("GameSceneControl.ClosePanelChonChar", "wait 0.3");
        Assert.Contains("txtThongBaoChonChar", h.Screen());
        h.Run("wait 1");
        Assert.DoesNotContain("txtThongBaoChonChar", h.Screen());
        Assert.Contains("panelSelectChar", h.Screen());

        // Two quick choices: each bar slot gets its own character.
        h.Run("CharacterManager.ChonChar 0", "CharacterManager.ChonChar 3", "wait 0.2");
        var bar = ManagerCharFocus.instance.ListHolder;
        Assert.Equal("Character0", bar[0].GetComponent<Button>().image.overrideSprite.name);
        Assert.Equal("Character3", bar[1].GetComponent<Button>().image.overrideSprite.name);
        Assert.Equal("75", bar[1].txtTienMua.text);
        Assert.True(bar[1].enabled);

        // Choosing character 0 again takes it off: its slot shows the empty sprite, is disabled,
        // hides its gold icon and the character is unticked.
        h.Run("CharacterManager.ChonChar 0", "wait 0.2");
        Assert.Equal("CharSlot", bar[0].GetComponent<Button>().image.overrideSprite.name);
        Assert.False(bar[0].enabled || bar[0].ImgGold.gameObject.activeSelf);
        Assert.False(Host.assets.charSelect.charobj[0].Chon);
        // Character 4 fills freed slot 0, characters 5 to 7 fill slots 2 to 4, and character 8 is
        // refused because the bar is full.
        foreach (var k in new[] { 4, 5, 6, 7, 8 }) h.Run("CharacterManager.ChonChar " + k, "wait 0.2");
        Assert.Equal(new[] { 4, 3, 5, 6, 7 }, CharacterManager.instance.ListIDChon);
        Assert.False(Host.assets.charSelect.charobj[8].Chon);

        h.Run("GameSceneControl.ClosePanelChonChar", "wait 1");
        var screen = h.Screen();
        Assert.DoesNotContain("panelSelectChar", screen);
        Assert.Contains("panelCharFucos", screen);
        Assert.Contains("panelItem", screen);
        // After closing, the bar panel and the booster panel show and the slider has begun to
        // move.
        Assert.True(GameSceneControl.instance.slider.value > 0);
        h.Run("drag CharBtnFocusHolder#0 SlotLand#0");
        Assert.Equal("Character4(Clone)", Harness.Get<SlotLand>(0).player.name);
    }

    /// <summary>
    /// The placed character's tag depends on its kind: character 0 gets Player1 and character 1
    /// gets Slasher.
    /// </summary>
    [Theory]
    [InlineData(0, "Player1")]
    [InlineData(1, "Slasher")]
    public void DraggingACharacterPlacesItOnTheSlot(int character, string tag)
    {
        using var h = Level(1, character);
        h.Run("GameSceneControl.ClosePanelChonChar");
        var button = Harness.Get<CharBtnFocusHolder>(0);
        var slot = Harness.Get<SlotLand>(7);

        // The drag command's steps, with a look while the marker is over the slot.
        var data = new PointerEventData();
        Input.mousePosition = button.transform.position;
        button.OnPointerDown(data);
        Input.mousePosition = button.transform.position + new Vector3(0.1f, 0, 0);
        button.OnDrag(data);
        Input.mousePosition = slot.transform.position;
        button.OnDrag(data);
        h.Run("wait 0.02");
        // While the pointer is over the slot, a preview clone of the character shows.
        Assert.Contains("Preview" + character + "(Clone)", h.Screen());
        button.OnPointerUp(data);
        h.Run("wait 0.02");

        Assert.DoesNotContain("Preview" + character + "(Clone)", h.Screen());
        var placed = slot.player;
        Assert.Equal(tag, placed.tag);
        Assert.Equal(slot.transform.position.x, placed.transform.position.x);
        // Slot 7 lies in lane 7 % 5 = 2, hence layer Player3 and sorting order 7 + 2 = 9.
        Assert.Equal(LayerMask.NameToLayer("Player3"), placed.layer);
        Assert.Equal(9, placed.GetComponent<SpriteRenderer>().sortingOrder);
        Assert.True(slot.State);
        // Placing the character cost 50 of the starting 100.
        Assert.Equal("txtTienmuaplayer: 50", Money(h));

        // Dropping again on the occupied slot keeps the first character and charges nothing.
        h.Run("drag CharBtnFocusHolder#0 SlotLand#7");
        Assert.Same(placed, slot.player);
        Assert.Equal("txtTienmuaplayer: 50", Money(h));
    }

    [Fact]
    public void TooLittleBuyMoneyPlacesNothing()
    {
        using var h = Level(1, 8);
        // Character 8 costs more than the 100 available, so the drop places nothing and charges
        // nothing. It shows the txtThongBao notice and leaves no preview.
        h.Run("GameSceneControl.ClosePanelChonChar", "drag CharBtnFocusHolder#0 SlotLand#0", "wait 0.3");
        Assert.Null(Harness.Get<SlotLand>(0).player);
        Assert.False(Harness.Get<SlotLand>(0).State);
        Assert.Equal("txtTienmuaplayer: 100", Money(h));
        Assert.Contains("txtThongBao", h.Screen());
        Assert.DoesNotContain("Preview8(Clone)", h.Screen());
    }
}
