// The host's part of Unity's asset pipeline: loads the game's ScriptableObjects from data/ and
// makes the prefabs in code. Missing art is a blank placeholder Sprite.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

/// <summary>
/// Host.Boot creates this once. Its field initializers load the seven assets before the constructor
/// body runs, which is why the constructor can read charSelect, infor, itemGame and the rest.
/// </summary>
public class Assets
{
    public GamemanagerInfor infor = Load<GamemanagerInfor>();
    public CharSelect charSelect = Load<CharSelect>();
    public CharBtnFocus charBtnFocus = Load<CharBtnFocus>();
    public ChonItem chonItem = Load<ChonItem>();
    public ShopItem shopItem = Load<ShopItem>();
    public ItemGame itemGame = Load<ItemGame>();
    public ItemWin itemWin = Load<ItemWin>();

    public List<GameObject> enemies = new List<GameObject>();
    public GameObject charMarker, xengPreview, charButton, itemButton, chonItemButton, shopRow;

    /// <summary>
    /// Reads data/&lt;TypeName&gt;.json next to the executable. IncludeFields is needed because the
    /// asset classes keep their data in public fields, not properties. A missing file throws, which
    /// stops Boot.
    /// </summary>
    static T Load<T>()
    {
        var path = Path.Combine(AppContext.BaseDirectory, "data", typeof(T).Name + ".json");
        var asset = JsonSerializer.Deserialize<T>(File.ReadAllText(path), new JsonSerializerOptions { IncludeFields = true });
        ((UnityEngine.Object)(object)asset).name = typeof(T).Name;
        return asset;
    }

    static GameObject Prefab(string name, string tag = "Untagged")
    {
        var go = new GameObject(name).MarkPrefab();
        go.tag = tag;
        return go;
    }

    /// <summary>
    /// The parent is set before localPosition, so x and y are relative to the parent. Host and
    /// Scenes also use this for panel children and spawn points.
    /// </summary>
    public static GameObject Child(GameObject parent, string name, float x = 0, float y = 0)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform);
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static T Part<T>(GameObject parent, string name) where T : Component, new()
    {
        return Child(parent, name).AddComponent<T>();
    }

    /// <summary>
    /// The square is raised half a unit above the object's position. Size 1 covers y from 0 to 1
    /// and size 0.5 covers y from 0.25 to 0.75.
    /// </summary>
    static BoxCollider2D Box(GameObject go, float size)
    {
        var box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(size, size);
        box.offset = new Vector2(0, 0.5f);
        return box;
    }

    // A marker dragged over the field: a small trigger body.
    static GameObject Marker(string name, string tag)
    {
        // In Unity, two colliders report contact only when at least one of them has a Rigidbody2D.
        // The field slots carry only a BoxCollider2D, so the marker supplies the body.
        var go = Prefab(name, tag);
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<Rigidbody2D>();
        Box(go, 0.5f);
        return go;
    }

    public Assets()
    {
        // This single empty effect prefab is shared by the bullet, every booster and all five
        // effect fields of every enemy.
        var effect = Prefab("effect");
        var bullet = Prefab("bullet", "bullet");
        bullet.AddComponent<SpriteRenderer>();
        bullet.AddComponent<BoxCollider2D>().size = new Vector2(0.3f, 0.3f);
        bullet.AddComponent<Bullet>();

        // Example: k = 2 makes an even character, tagged Player1, with a Player script that fires
        // the bullet from posSkill. k = 3 makes an odd character, tagged Slasher.
        for (int k = 0; k < charSelect.charobj.Length; k++)
        {
            var c = charSelect.charobj[k];
            c.Character = new Sprite { name = "Character" + k };
            c.Lock = new Sprite { name = "Lock" };
            c.Preview = Prefab("Preview" + k);
            c.Preview.AddComponent<SpriteRenderer>();
            // Even characters shoot (Player), odd ones fight hand to hand (Slasher).
            c.Player = Prefab("Character" + k, k % 2 == 0 ? "Player1" : "Slasher");
            c.Player.AddComponent<SpriteRenderer>();
            var animator = c.Player.AddComponent<Animator>();
            Box(c.Player, 1f);
            if (k % 2 == 0)
            {
                animator.events.Add(("Atk", 0.1f, "CreateSkill"));
                var player = c.Player.AddComponent<Player>();
                player.skill = bullet;
                // The shot starts half a unit right of and above the character, inside its 1-unit
                // box.
                player.posSkill = Child(c.Player, "posSkill", 0.5f, 0.5f).transform;
            }
            else c.Player.AddComponent<Slasher>();
        }
        for (int i = 0; i < charBtnFocus.charbtn.Length; i++) charBtnFocus.charbtn[i].imgBtn = new Sprite { name = "CharSlot" };

        // One enemy prefab is made per InforEnemy entry, so index i in enemies matches
        // inforEnemy[i]. Every enemy moves at speed 0.4 and gets the same five ListTimeScale
        // values.
        for (int i = 0; i < infor.inforEnemy.Length; i++)
        {
            var go = Prefab("Enemy" + i);
            go.AddComponent<SkeletonAnimation>();
            go.AddComponent<Rigidbody2D>();
            go.AddComponent<MeshRenderer>();
            Box(go, 1f);
            var enemy = go.AddComponent<Enemy>();
            enemy.Speed = 0.4f;
            enemy.ListTimeScale = new List<float> { 1f, 0.9f, 1.1f, 0.8f, 1.2f };
            enemy.effectNo = enemy.effectSmoke = enemy.effectVaCham = enemy.effectQuaiAtk = enemy.effectStar = effect;
            enemies.Add(go);
        }

        // The five names act both as the preview markers' name suffixes and as their tags. Item i
        // of ItemPlay uses boosters[i] and chonItem.itemChon[i], so a sixth ItemPlay entry, or a
        // shorter itemChon, throws an index error.
        string[] boosters = { "itemmau", "itembaove", "itemtancong", "itemset", "itembang" };
        for (int i = 0; i < itemGame.ItemPlay.Length; i++)
        {
            var play = itemGame.ItemPlay[i];
            play.ImageIcon = new Sprite { name = "Icon" + i };
            play.ImageBlock = new Sprite { name = "Block" + i };
            play.PreviewItem = Marker("Preview" + boosters[i], boosters[i]);
            play.effect = effect;
            chonItem.itemChon[i].imgItem = new Sprite { name = "Item" + i };
            chonItem.itemChon[i].imgItemChuaChon = new Sprite { name = "ItemNone" + i };
        }
        for (int i = 0; i < shopItem.item.Length; i++) shopItem.item[i].imgItem = new Sprite { name = "Shop" + i };

        // CharBtnFocusHolder clones charMarker (through ManagerCharFocus.preview) while a
        // character is dragged. ManagerData receives xengPreview.
        charMarker = Marker("CharMarker", "Char");
        xengPreview = Marker("XengPreview", "xeng");

        // txtTienMua is a child of ImgGold, so hiding ImgGold also hides the price.
        // UpdateCharFocus activates them again.
        charButton = Prefab("CharButton");
        charButton.AddComponent<Image>();
        charButton.AddComponent<Button>();
        var bar = charButton.AddComponent<CharBtnFocusHolder>();
        bar.ImgGold = Part<Image>(charButton, "ImgGold");
        bar.txtTienMua = Part<Text>(bar.ImgGold.gameObject, "txtTienMua");

        itemButton = Prefab("ItemButton");
        itemButton.AddComponent<Image>();
        var item = itemButton.AddComponent<ItemGameHolder>();
        item.ICon = Part<Image>(itemButton, "ICon");
        item.Block = Part<Image>(itemButton, "Block");
        item.ImgNum = Part<Image>(itemButton, "ImgNum");
        item.txtNum = Part<Text>(item.ImgNum.gameObject, "txtNum");

        chonItemButton = Prefab("ChonItemButton");
        chonItemButton.AddComponent<Image>();
        // Wire creates the button's own fields, and the holder starts with imgTick hidden.
        Scenes.Wire(chonItemButton.AddComponent<ChonItemHolder>(), "imgTick");

        shopRow = Prefab("ShopRow");
        var row = shopRow.AddComponent<ItemHolder>();
        // Wire creates the ButtonBuy child object, and the next line gives it the ButtonBuy script
        // that ShopManager writes idItemBuy to.
        Scenes.Wire(row);
        row.ButtonBuy.AddComponent<ButtonBuy>();
    }
}
