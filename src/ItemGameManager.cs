/*
 * Builds the in-game item bar. At start it spawns one holder per ItemGame asset under pos, fills
 * it from the purchase data in ManagerData, and keeps the holders in ListItemHolderGame so that
 * the holder with IdItem n sits at index n. Holders read the drag flag and IDDragNow from the
 * shared instance, which Awake sets. reUpdate tears the bar down and rebuilds it. Indices 0 to 4
 * each get the same unlocked or locked setup; a holder at index 5 or above is spawned, numbered
 * and listed but keeps the prefab's look.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ItemGameManager : MonoBehaviour
{
    public static ItemGameManager instance;

    public GameObject ObjItem;
    public Transform pos;
    public List<ItemGame> ListItemGame = new List<ItemGame>();
    public List<ItemGameHolder> ListItemHolderGame = new List<ItemGameHolder>();

    public bool drag;
    /// <summary>
    /// Index of the item being dragged, written by ItemGameHolder when a drag starts.
    /// </summary>
    public int IDDragNow;
    public GameObject preview;

    private void Awake()
    {
        // Awake runs before any Start, so FullItem and the holders can reach instance.
        instance = this;
    }
    private void Start()
    {
        // Built in Start so ManagerData.instance, set in its own Awake, is ready.
        FullItem();
    }

    private void Update()
    {
        
    }

    /// <summary>
    /// Builds the bar anew: the old holders go, so ListItemHolderGame[IdItem] refers to the new set.
    /// </summary>
    public void reUpdate()
    {
        // Destroy takes effect at the end of the frame; the list is cleared now so FullItem
        // refills it from index 0.
        foreach (var holder in ListItemHolderGame) Destroy(holder.gameObject);
        ListItemHolderGame.Clear();
        FullItem();
    }

    private void FullItem()
    {
        // i is the holder's IdItem and also indexes ItemPlay and itemChon, so asset i needs more
        // than i ItemPlay entries; the third asset, for example, reads ItemPlay[2].
        for (int i = 0; i < ListItemGame.Count; i++)
        {
            GameObject itemObj = Instantiate(this.ObjItem, pos);
            var itemGameHolder = itemObj.GetComponent<ItemGameHolder>();
            // Set before the branches so it holds even when a locked slot disables the holder.
            itemGameHolder.IdItem = i;

            // Branches 0 to 4 do the same work; branch 0 alone sets IdItem a second time.
            if (i == 0)
            {
                // Dachon true means unlocked: SoluongDamua is copied into the asset's Num, shown
                // as text, and the icon replaces the block overlay.
                if (ManagerData.instance.ItemChon.itemChon[i].Dachon == true)
                {
                    // This Num is the value ItemGameHolder checks before allowing a drag.
                    ListItemGame[i].ItemPlay[i].Num = ManagerData.instance.ItemChon.itemChon[i].SoluongDamua;
                    itemGameHolder.txtNum.text = string.Empty + ListItemGame[i].ItemPlay[i].Num;
                    itemGameHolder.ICon.sprite = ListItemGame[i].ItemPlay[i].ImageIcon;
                    itemGameHolder.Block.gameObject.SetActive(false);
                    itemGameHolder.IdItem = i;
                }
                else
                {
                    // Locked: background and block both show ImageBlock, and the icon and count
                    // hide.
                    itemObj.GetComponent<Image>().sprite = ListItemGame[i].ItemPlay[i].ImageBlock;
                    itemGameHolder.ICon.gameObject.SetActive(false);
                    itemGameHolder.Block.sprite = ListItemGame[i].ItemPlay[i].ImageBlock;
                    itemGameHolder.ImgNum.gameObject.SetActive(false);
                    // A disabled holder gets no pointer events, so a locked slot cannot be
                    // dragged.
                    itemGameHolder.enabled = false;
                }
            }
            else if ( i == 1) {
                if (ManagerData.instance.ItemChon.itemChon[i].Dachon == true)
                {
                    ListItemGame[i].ItemPlay[i].Num = ManagerData.instance.ItemChon.itemChon[i].SoluongDamua;
                    itemGameHolder.txtNum.text = string.Empty + ListItemGame[i].ItemPlay[i].Num;
                    itemGameHolder.ICon.sprite = ListItemGame[i].ItemPlay[i].ImageIcon;
                    itemGameHolder.Block.gameObject.SetActive(false);
                }
                else
                {
                    itemObj.GetComponent<Image>().sprite = ListItemGame[i].ItemPlay[i].ImageBlock;
                    itemGameHolder.ICon.gameObject.SetActive(false);
                    itemGameHolder.Block.sprite = ListItemGame[i].ItemPlay[i].ImageBlock;
                    itemGameHolder.ImgNum.gameObject.SetActive(false);
                    itemGameHolder.enabled = false;
                }
            }
            else if (i == 2)
            {
                if (ManagerData.instance.ItemChon.itemChon[i].Dachon == true)
                {
                    ListItemGame[i].ItemPlay[i].Num = ManagerData.instance.ItemChon.itemChon[i].SoluongDamua;
                    itemGameHolder.txtNum.text = string.Empty + ListItemGame[i].ItemPlay[i].Num;
                    itemGameHolder.ICon.sprite = ListItemGame[i].ItemPlay[i].ImageIcon;
                    itemGameHolder.Block.gameObject.SetActive(false);
                }
                else
                {
                    itemObj.GetComponent<Image>().sprite = ListItemGame[i].ItemPlay[i].ImageBlock;
                    itemGameHolder.ICon.gameObject.SetActive(false);
                    itemGameHolder.Block.sprite = ListItemGame[i].ItemPlay[i].ImageBlock;
                    itemGameHolder.ImgNum.gameObject.SetActive(false);
                    itemGameHolder.enabled = false;
                }
            } 
            else if (i == 3)
            {
                if (ManagerData.instance.ItemChon.itemChon[i].Dachon == true)
                {
                    ListItemGame[i].ItemPlay[i].Num = ManagerData.instance.ItemChon.itemChon[i].SoluongDamua;
                    itemGameHolder.txtNum.text = string.Empty + ListItemGame[i].ItemPlay[i].Num;
                    itemGameHolder.ICon.sprite = ListItemGame[i].ItemPlay[i].ImageIcon;
                    itemGameHolder.Block.gameObject.SetActive(false);
                }
                else
                {
                    itemObj.GetComponent<Image>().sprite = ListItemGame[i].ItemPlay[i].ImageBlock;
                    itemGameHolder.ICon.gameObject.SetActive(false);
                    itemGameHolder.Block.sprite = ListItemGame[i].ItemPlay[i].ImageBlock;
                    // Same locked setup as above; these two steps come in the other order with the
                    // same effect.
                    itemGameHolder.enabled = false;
                    itemGameHolder.ImgNum.gameObject.SetActive(false);
                }

            }
            else if (i == 4)
            {
                if (ManagerData.instance.ItemChon.itemChon[i].Dachon == true)
                {
                    ListItemGame[i].ItemPlay[i].Num = ManagerData.instance.ItemChon.itemChon[i].SoluongDamua;
                    itemGameHolder.txtNum.text = string.Empty + ListItemGame[i].ItemPlay[i].Num;
                    itemGameHolder.ICon.sprite = ListItemGame[i].ItemPlay[i].ImageIcon;
                    itemGameHolder.Block.gameObject.SetActive(false);
                }
                else
                {
                    itemObj.GetComponent<Image>().sprite = ListItemGame[i].ItemPlay[i].ImageBlock;
                    itemGameHolder.ICon.gameObject.SetActive(false);
                    itemGameHolder.Block.sprite = ListItemGame[i].ItemPlay[i].ImageBlock;
                    itemGameHolder.enabled = false;
                    itemGameHolder.ImgNum.gameObject.SetActive(false);
                }

            }

            // Added for every i, locked or not, so list position stays equal to IdItem.
            ListItemHolderGame.Add(itemGameHolder);
        }
    }
}
