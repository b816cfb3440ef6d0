/*
 * Scene-wide store of asset and prefab references reached through instance, which Awake sets;
 * other scripts read purchase, item and character data from it, and XengPreview is the prefab
 * XengControl spawns while dragging.
 */
using UnityEngine;

public class ManagerData : MonoBehaviour
{
    public static ManagerData instance;

    public CharSelect charselect;
    public ChonItem ItemChon;
    public ShopItem ItemShop;
    public ItemGame ItemGamePlay;
    public GamemanagerInfor ManagerGamePlay;
    public ItemWin WinStar;

    public CharBtnFocus CharBtnChon;
    public CharBtnFocusHolder charbtnholder;
    public CharSelect SelectChar;

    //Preview xeng
    public GameObject XengPreview;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        
    }

    private void Update()
    {
        
    }
}
