/*
 * Spawns one character button per CharBtnFocus asset under pos at start and keeps their holders in
 * ListHolder in asset order. An IDSelect of -1 gives a disabled button showing character 0's lock
 * sprite; any other value takes that character's sprite and price from CharacterManager. The
 * shared instance also carries drag and IDSelectNow, which SlotLand reads when a character is
 * dropped.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ManagerCharFocus : MonoBehaviour
{
    public static ManagerCharFocus instance;

    public Transform pos;
    public GameObject btn;

    public List<CharBtnFocus> ListBtn = new List<CharBtnFocus>();
    public List<CharBtnFocusHolder> ListHolder = new List<CharBtnFocusHolder>();
    public List<int> ListID = new List<int>();

    //Di chuyển char
    public GameObject preview;
    public bool drag; //Kiểm tra xem có kéo char hay không
    public int IDSelectNow;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        Full();

    }

    private void Update()
    {
        
    }


    public void Full()
    {
        for (int i = 0; i < ListBtn.Count; i++)
        {
            var objButton = Instantiate(btn, pos);
            var holderBtn = objButton.GetComponent<CharBtnFocusHolder>();

            // Entry i reads charbtn[i], and IDSelect indexes both listChar and charobj: IDSelect 2
            // reads listChar[2].charobj[2].
            if (ListBtn[i].charbtn[i].IDSelect == -1)
            {
                holderBtn.enabled = false;
                holderBtn.GetComponent<Button>().image.overrideSprite = CharacterManager.instance.listChar[0].charobj[0].Lock;
                holderBtn.ImgGold.gameObject.SetActive(false);

            }
            else
            {
                holderBtn.GetComponent<Button>().image.overrideSprite = CharacterManager.instance.listChar[ListBtn[i].charbtn[i].IDSelect].charobj[ListBtn[i].charbtn[i].IDSelect].Character;
                holderBtn.txtTienMua.text = string.Empty + CharacterManager.instance.listChar[ListBtn[i].charbtn[i].IDSelect].charobj[ListBtn[i].charbtn[i].IDSelect].TienMua;
                holderBtn.ID = ListBtn[i].charbtn[i].IDSelect;
                holderBtn.IDBtnFucos = ListBtn[i].charbtn[i].IDCharFucos;
            }

          

            
            // Locked buttons are listed too, so ListHolder index matches ListBtn index.
            ListHolder.Add(holderBtn);
        }
    }



}
