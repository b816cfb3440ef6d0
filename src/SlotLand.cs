using UnityEngine;

/// <summary>
/// One field slot. State true means a character stands here. order and marklayer set how that
/// character is drawn and which layer it gets.
/// </summary>
public class SlotLand : MonoBehaviour
{
    /// <summary>
    /// Every slot overwrites instance in Awake, so it points at the last slot awakened.
    /// </summary>
    public static SlotLand instance;
    public int order;
    public bool DatVitri;
    public bool Vacham;
    public bool State; //Kiểm tra slot có char đặt hay không

    //Preview
    public GameObject preview;


    public GameObject player; //Doi tuong tuong ung vi tri
    public int marklayer; //Đánh dấu layer
    public int PosMatrix;

    private void Awake()
    {
        instance = this;
        
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        //Kiểm tra có kéo char hay không
        if (collision.tag == "Char")
            if(ManagerCharFocus.instance.drag == true)
            {
                // A preview appears only on empty slots; occupied ones show nothing on hover.
                if (State == false)
                {
                    int id = ManagerCharFocus.instance.IDSelectNow;
                    preview = Instantiate(ManagerData.instance.charselect.charobj[id].Preview, transform.position, Quaternion.identity);
                }
               

            }


        // A xeng collider marks the slot empty again and ends any char drag.
        if (collision.tag == "xeng")
        {
            State = false;
            ManagerCharFocus.instance.drag = false;
        }
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        
        // Placement happens on exit: a Char collider leaving after the drag flag was cleared
        // counts as a drop here.
        if (collision.tag == "Char")
        {
            //kiem tra co tien mua hay khong
            if (ManagerCharFocus.instance.drag == false && State == false) //Kiểm tra xem có kéo thả char hay không và check có char đặt hay không
            {
                // The balance is checked before anything is spent. With a balance of 100 and a
                // TienMua of 75, 25 is left.
                if (GameSceneControl.instance.intTienmuaPlayer >= ManagerData.instance.charselect.charobj[ManagerCharFocus.instance.IDSelectNow].TienMua)
                {
                    GameSceneControl.instance.intTienmuaPlayer -= ManagerData.instance.charselect.charobj[ManagerCharFocus.instance.IDSelectNow].TienMua;
                    GameSceneControl.instance.txtTienmuaplayer.text = Utils.instance.coin(GameSceneControl.instance.intTienmuaPlayer);

                    int idChar = ManagerCharFocus.instance.IDSelectNow; //Lay id nhan vat select

                    // The hover preview is removed before the real character is created at the
                    // same position.
                    Destroy(preview);
                    player = Instantiate(ManagerData.instance.charselect.charobj[idChar].Player, transform.position, Quaternion.identity);

                    // Slasher and Player1 get slot and IDChar so the character can refer back to
                    // this slot.
                    if (player.tag == "Slasher")
                    {
                        player.GetComponent<Slasher>().slot = this;
                        player.GetComponent<Slasher>().IDChar = idChar;
                    }
                    else if (player.tag == "Player1")
                    {
                        player.GetComponent<Player>().slot = this;
                        player.GetComponent<Player>().IDChar = idChar;
                    }
                    // Stacking follows the slot rather than the prefab.
                    player.GetComponent<SpriteRenderer>().sortingOrder = order;

                    AudioManager.instance.PlaySound(AudioSound.Plant);

                    // marklayer values 8 to 12 map to layers Player1 to Player5. Other values keep
                    // the prefab's layer and PosMatrix. Only a Player takes PosMatrix.
                    if (marklayer == 8)
                    {
                        player.layer = LayerMask.NameToLayer("Player1");
                        if (player.tag == "Player1") player.GetComponent<Player>().PosMatrix = PosMatrix;
                    }
                    if (marklayer == 9)
                    {
                        player.layer = LayerMask.NameToLayer("Player2");
                        if (player.tag == "Player1") player.GetComponent<Player>().PosMatrix = PosMatrix;
                    }
                    if (marklayer == 10)
                    {
                        player.layer = LayerMask.NameToLayer("Player3");
                        if (player.tag == "Player1") player.GetComponent<Player>().PosMatrix = PosMatrix;
                    }
                    if (marklayer == 11)
                    {
                        player.layer = LayerMask.NameToLayer("Player4");
                        if (player.tag == "Player1") player.GetComponent<Player>().PosMatrix = PosMatrix;
                    }
                    if (marklayer == 12)
                    {
                        player.layer = LayerMask.NameToLayer("Player5");
                        if (player.tag == "Player1") player.GetComponent<Player>().PosMatrix = PosMatrix;
                    }



                    // Set only after a paid placement, so a failed purchase leaves the slot open.
                    State = true; //Đã đặt
                }
                else
                {
                    //Show thông báo ko đủ tiền
                    Debug.Log("Khong du tien");
                    // When funds are short, nothing is spent and the preview goes.
                    Destroy(preview);
                    GameSceneControl.instance.ShowThongBao();
                    return;
                }
            }
            else if (ManagerCharFocus.instance.drag == true && State == false) {
                // An exit while still dragging removes only the hover preview.
                Destroy(preview);
            }
            
        }
    }

    private void Update()
    {
        
    }
}
