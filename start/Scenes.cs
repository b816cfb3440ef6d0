// The host's scenes, built in code the shortest way: one object per script that the scene holds,
// the references that its scripts read wired, and plain references (a Text, an Image, a panel)
// made from the field's type and named after the field. Panels that the game shows later start
// hidden. Every scene shares the assets that Host loaded.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Every builder reads the assets through Host.assets, so Boot must create Assets before the
    /// first scene loads.
    /// </summary>
    static Assets A { get { return Host.assets; } }

    /// <summary>
    /// Each builder is registered under its scene name, the same name that Boot passes to
    /// Engine.Load.
    /// </summary>
    public static void Register()
    {
        Engine.RegisterScene("Menu", Menu);
        Engine.RegisterScene("LoadingMap", LoadingMap);
        Engine.RegisterScene("SelectMap", SelectMap);
        Engine.RegisterScene("GamePlay", GamePlay);
    }

    /// <summary>
    /// Each component gets its own new object with the given name. Without a parent, that object
    /// sits at the root.
    /// </summary>
    static T Add<T>(string name, Transform parent = null) where T : Component, new()
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent);
        return go.AddComponent<T>();
    }

    // Makes each unset GameObject, Text, Image, Slider or Transform field that the script shows to
    // the editor, named after the field; hides the named ones.
    public static void Wire(MonoBehaviour mb, params string[] hidden)
    {
        // DeclaredOnly limits this to fields the script declares itself, so inherited fields stay
        // unset.
        foreach (var f in mb.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
        {
            // Because && binds tighter than ||, a field is skipped when it is private and lacks
            // SerializeField, or when it already has a value. A reference assigned before Wire,
            // such as ShopManager's imgConfirm, is therefore kept.
            if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null || f.GetValue(mb) != null) continue;
            // GameObject and Transform fields become plain children. Text, Image and Slider fields
            // become children carrying that component. Fields of any other type are left alone.
            if (f.FieldType == typeof(GameObject)) f.SetValue(mb, Assets.Child(mb.gameObject, f.Name));
            else if (f.FieldType == typeof(Transform)) f.SetValue(mb, Assets.Child(mb.gameObject, f.Name).transform);
            else if (f.FieldType == typeof(Text)) f.SetValue(mb, Add<Text>(f.Name, mb.transform));
            else if (f.FieldType == typeof(Image)) f.SetValue(mb, Add<Image>(f.Name, mb.transform));
            else if (f.FieldType == typeof(Slider)) f.SetValue(mb, Add<Slider>(f.Name, mb.transform));
        }
        // Each hidden name must be a field of the script, or Part throws. Hiding happens after
        // creation, so a reference assigned earlier is hidden too.
        foreach (var name in hidden) Part(mb, name).SetActive(false);
    }

    /// <summary>
    /// Returns the field's object, or the object of a Component it holds. A null field throws.
    /// </summary>
    static GameObject Part(MonoBehaviour mb, string field)
    {
        var v = mb.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(mb);
        return v as GameObject ?? ((Component)v).gameObject;
    }

    // Puts the named parts inside a panel, so that they show with it.
    static void Nest(MonoBehaviour mb, string panel, params string[] parts)
    {
        // After nesting, hiding the panel also hides its parts, because Host's Show and Find check
        // activeInHierarchy.
        foreach (var name in parts) Part(mb, name).transform.SetParent(Part(mb, panel).transform);
    }

    /// <summary>
    /// SelectMap and GamePlay each build their own ManagerData and Utils. charselect and SelectChar
    /// point at the same asset.
    /// </summary>
    static ManagerData Data()
    {
        var data = Add<ManagerData>("ManagerData");
        data.charselect = data.SelectChar = A.charSelect;
        data.ItemChon = A.chonItem;
        data.ItemShop = A.shopItem;
        data.ItemGamePlay = A.itemGame;
        data.ManagerGamePlay = A.infor;
        data.WinStar = A.itemWin;
        data.CharBtnChon = A.charBtnFocus;
        data.XengPreview = A.xengPreview;
        Add<Utils>("Utils");
        return data;
    }

    static void Menu()
    {
        var menu = Add<Menu>("Menu");
        // Menu starts with panelexit, btnPlay and Logo hidden. The quit text and the yes and no
        // buttons live inside panelexit.
        Wire(menu, "panelexit", "btnPlay", "Logo");
        Nest(menu, "panelexit", "txtQuit", "btnY", "btnN");
    }

    static void LoadingMap()
    {
        var loading = Add<LoadingMap>("LoadingMap");
        Wire(loading);
        // 5 s of running at 1.75 units a second.
        loading.posEnd.position = new Vector3(8.75f, 0, 0);
    }

    static void SelectMap()
    {
        Data();
        var map = Add<SelectLevelMap>("SelectLevelMap");
        // Enumerable.Range(1, 90) yields the names sao1 to sao90, so SelectLevelMap must declare
        // all ninety fields.
        Wire(map, new[] { "panelShop", "imgConfirm", "panelChonItem" }.Concat(Enumerable.Range(1, 90).Select(i => "sao" + i)).ToArray());
        Nest(map, "panelShop", "txtShop");
        Nest(map, "imgConfirm", "txtConfirm", "txtQues");
        Nest(map, "panelChonItem", "txtClose");

        var shop = Add<ShopManager>("ShopManager");
        // The same asset is repeated item.Length times, so FullItem's itemList[i].item[i] is
        // shopItem.item[i].
        shop.itemList = Enumerable.Repeat(A.shopItem, A.shopItem.item.Length).ToList();
        shop.imgConfirm = map.imgConfirm;
        shop.ObjItem = A.shopRow;
        // The row list hangs under panelShop, so the rows show and hide with the shop. Because
        // imgConfirm is already set, Wire keeps it, and the next Nest puts the shop's confirmation
        // texts inside the map's panel.
        shop.pos = Assets.Child(map.panelShop, "ShopList").transform;
        Wire(shop);
        Nest(shop, "imgConfirm", "txtConfirm1", "txtConfirm2");

        var chon = Add<ChonItemManager>("ChonItemManager");
        // The same asset is repeated here for the same per-index reading.
        chon.ListItemChon = Enumerable.Repeat(A.chonItem, A.chonItem.itemChon.Length).ToList();
        chon.BtnChonItem = A.chonItemButton;
        chon.panelItemChon = map.panelChonItem;
        chon.pos = Assets.Child(map.panelChonItem, "ItemChonList").transform;
    }

    static void GamePlay()
    {
        Data();
        var game = Add<GameSceneControl>("GameSceneControl");
        game.ListObjectEnemy = A.enemies.ToList();
        // Spawn points sit at x 12 and at y 0, 2, 4, 6 and 8, which are the y values of the slot
        // lanes.
        for (int lane = 0; lane < 5; lane++)
            game.ListPos.Add(Assets.Child(game.gameObject, "Spawn" + (lane + 1), 12, 2 * lane).transform);
        Wire(game, "panelPause", "panelGameOver", "panelWin", "panelItem", "panelCharFucos", "panelXemVideo", "txtThongBao",
            "txtThongBaoChonChar", "homeatk", "top", "sao1", "sao2", "sao3", "level", "coin", "diamon", "btnnextlv",
            "btnxemvideo", "btnshop", "btnhome", "sandau2", "sandau3", "BG2", "BG3");
        Nest(game, "panelWin", "txtWin", "top", "sao1", "sao2", "sao3", "level", "txtLvlWin", "txtNumLvlWin", "coin",
            "txtCoinWinWin", "txtCoinWin", "diamon", "txtDiamonWinWin", "txtDiamonWin", "btnnextlv", "btnxemvideo", "btnshop", "btnhome");
        Nest(game, "panelGameOver", "txtLose", "txtLvlLose", "txtNumLvlLose", "txtCoinLose", "txtDimonLose");
        Nest(game, "panelPause", "txtPause");
        Nest(game, "panelXemVideo", "txtConfirm");
        Nest(game, "panelSelectChar", "txtChar");

        // The base, at the left of the five lanes.
        var home = new GameObject("Home") { tag = "Home" };
        // The wall covers x from 0 to 1 and y from -1 to 10, spanning all five lanes with some
        // margin.
        var wall = home.AddComponent<BoxCollider2D>();
        wall.size = new Vector2(1, 11);
        wall.offset = new Vector2(0.5f, 4.5f);

        // Five lanes of slots, columns 2 to 9; SlotLand#k is column 2 + k / 5, lane k % 5.
        for (int column = 2; column <= 9; column++)
            for (int lane = 0; lane < 5; lane++)
            {
                // Example: column 3, lane index 2 gives the name Slot3-3, PosMatrix 17, order 9
                // and marklayer 10.
                var slot = Add<SlotLand>("Slot" + column + "-" + (lane + 1));
                slot.tag = "slotland";
                slot.transform.position = new Vector3(column, 2 * lane, 0);
                var box = slot.gameObject.AddComponent<BoxCollider2D>();
                box.offset = new Vector2(0, 0.5f);
                slot.order = 7 + lane;
                slot.marklayer = 8 + lane;
                slot.PosMatrix = column * 5 + lane;
            }

        var characters = Add<CharacterManager>("CharacterManager");
        characters.gameObject.AddComponent<ChonItemHolder>();
        // Repeating the asset makes CharacterManager's listChar[k].charobj[k] equal to charobj[k].
        // ChonChar finds the ChonItemHolder added just above through GetComponent.
        characters.listChar = Enumerable.Repeat(A.charSelect, A.charSelect.charobj.Length).ToList();

        var bar = Add<ManagerCharFocus>("ManagerCharFocus");
        bar.ListBtn = Enumerable.Repeat(A.charBtnFocus, A.charBtnFocus.charbtn.Length).ToList();
        bar.btn = A.charButton;
        bar.preview = A.charMarker;
        // The character bar sits inside panelCharFucos, which starts hidden, so the bar buttons
        // appear only when that panel is shown.
        bar.pos = Assets.Child(game.panelCharFucos, "CharBar").transform;

        var items = Add<ItemGameManager>("ItemGameManager");
        items.ListItemGame = Enumerable.Repeat(A.itemGame, A.itemGame.ItemPlay.Length).ToList();
        items.ObjItem = A.itemButton;
        items.pos = Assets.Child(game.panelItem, "ItemBar").transform;

        // The Xeng object lives inside panelItem, so it shows and hides with the item bar.
        Add<XengControl>("Xeng", game.panelItem.transform);

        var ad = Add<ControlAdRewardVideo>("ControlAdRewardVideo");
        ad.PanelXemVideo = game.panelXemVideo;
        // The scene's txtError and txtSucsess texts are moved into the ad's hidden LoiKetNoi and
        // PanelSucssec panels, so each text appears only with its panel.
        Wire(ad, "LoiKetNoi", "PanelSucssec");
        game.txtError.transform.SetParent(ad.LoiKetNoi.transform);
        game.txtSucsess.transform.SetParent(ad.PanelSucssec.transform);
    }
}
