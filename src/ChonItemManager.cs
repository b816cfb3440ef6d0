/*
 * Builds and maintains the item-choice buttons. Awake sets the singleton and clears every Dachon
 * flag. Start then calls FullItem, which clones BtnChonItem under pos once per ListItemChon entry,
 * takes each item's count from ManagerData and appends the clone's holder to ListItemChonHolder.
 * Each frame, Update redraws every holder's count text and sprite from SoluongDamua, so writes
 * such as UpdateItem show up without a rebuild. Update indexes ListItemChonHolder by the same i as
 * ListItemChon, so it relies on FullItem having added one holder per entry.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ChonItemManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and read by ChonItemHolder, so a second manager in the scene would replace the
    /// first.
    /// </summary>
    public static ChonItemManager instance;
    /// <summary>
    /// Prefab cloned by FullItem. Update also copies this prefab's holder text onto buttons that
    /// own nothing.
    /// </summary>
    public GameObject BtnChonItem;
    public Transform pos;

    public GameObject panelItemChon;

    public List<ChonItem> ListItemChon = new List<ChonItem>();
    /// <summary>
    /// Filled by FullItem in ListItemChon order. Chon indexes it by holder ID.
    /// </summary>
    public List<ChonItemHolder> ListItemChonHolder = new List<ChonItemHolder>();
    public List<int> ListIDChon = new List<int>();
    public void OnEnable()
    {

    }
    private void OnDisable()
    {

    }
    private void Awake()
    {
        instance = this;

        for (int i = 0; i < ListItemChon.Count; i++)
        {
            // Each entry is read at itemChon[i], the same index as its place in the list.
            ListItemChon[i].itemChon[i].Dachon = false;
        }

    }
    void Start()
    {
        // Runs before the first Update, so the holders that Update indexes already exist.
        FullItem();
    }
    void Update()
    {
        // Overwrites the text and sprites that FullItem set, so what is shown follows SoluongDamua
        // rather than the state at build time.
        for (int i = 0; i < ListItemChon.Count; i++)
        {
            // A count above zero shows the item; a count set to 0 looks as FullItem shows one not
            // owned.
            if (ListItemChon[i].itemChon[i].SoluongDamua > 0)
            {
                ListItemChonHolder[i].txtSoLuongDamua.text = "" + ListItemChon[i].itemChon[i].SoluongDamua;
                ListItemChonHolder[i].GetComponent<Image>().sprite = ListItemChon[i].itemChon[i].imgItem;
            }
            else
            {
                ListItemChonHolder[i].txtSoLuongDamua.text = BtnChonItem.GetComponent<ChonItemHolder>().txtSoLuongDamua.text;
                ListItemChonHolder[i].GetComponent<Image>().sprite = ListItemChon[i].itemChon[i].imgItemChuaChon;
            }
        }
    }
    public void FullItem()
    {
        // Only i from 0 to 4 has a branch. A sixth or later entry still gets a clone and a holder,
        // but keeps the prefab's text, sprite and active state until Update redraws it.
        for (int i = 0; i < ListItemChon.Count; i++)
        {
            GameObject item = Instantiate(BtnChonItem, pos);
            ChonItemHolder holder = item.GetComponent<ChonItemHolder>();
            // The holder's ID comes from data, so the index Chon uses can differ from the button's
            // place in the list.
            holder.ID = ListItemChon[i].itemChon[i].IDItemChon;
            // The five i blocks are alike. Item i draws on shop entries 2i and 2i+1; for example,
            // i = 1 uses item[2] and item[3].
            if (i == 0)
            {
                // With no shop stock, the count comes first from ItemGamePlay.ItemPlay[i].Num,
                // then from ManagerData.ItemChon. If both are empty, the not-owned sprite is shown
                // and SoluongDamua keeps its old value.
                if (ManagerData.instance.ItemShop.item[i * 2].Soluong == 0 && ManagerData.instance.ItemShop.item[(i * 2) + 1].Soluong == 0)
                {
                    if (ManagerData.instance.ItemGamePlay.ItemPlay[i].Num > 0)
                    {
                        Debug.Log("Item set sau khi play : " + ManagerData.instance.ItemGamePlay.ItemPlay[i].Num);
                        holder.txtSoLuongDamua.text = "" + ManagerData.instance.ItemGamePlay.ItemPlay[i].Num;
                        ListItemChon[i].itemChon[i].SoluongDamua = ManagerData.instance.ItemGamePlay.ItemPlay[i].Num;
                        item.GetComponent<Image>().sprite = ListItemChon[i].itemChon[i].imgItem;
                        item.SetActive(true);
                    }
                    else if (ManagerData.instance.ItemChon.itemChon[i].SoluongDamua > 0)
                    {
                        holder.txtSoLuongDamua.text = "" + ManagerData.instance.ItemChon.itemChon[i].SoluongDamua;
                        ListItemChon[i].itemChon[i].SoluongDamua = ManagerData.instance.ItemChon.itemChon[i].SoluongDamua;
                        item.GetComponent<Image>().sprite = ListItemChon[i].itemChon[i].imgItem;
                        item.SetActive(true);
                    }
                    else
                    {
                        // Not-owned look, with the prefab's own count text left in place.
                        item.GetComponent<Image>().sprite = ListItemChon[i].itemChon[i].imgItemChuaChon;
                        item.SetActive(true);
                    }
                }
                else if (ManagerData.instance.ItemShop.item[i * 2].Soluong > 0 || ManagerData.instance.ItemShop.item[(i * 2) + 1].Soluong > 0)
                {
                    holder.txtSoLuongDamua.text = "" + ((ManagerData.instance.ItemShop.item[i * 2].Soluong) + (ManagerData.instance.ItemShop.item[(i * 2) + 1].Soluong * 3));
                    ListItemChon[i].itemChon[i].SoluongDamua = ManagerData.instance.ItemShop.item[i * 2].Soluong + (ManagerData.instance.ItemShop.item[(i * 2) + 1].Soluong * 3);
                    item.GetComponent<Image>().sprite = ListItemChon[i].itemChon[i].imgItem;
                    item.SetActive(true);
                }


            }
            if (i == 1)
            {
                if (ManagerData.instance.ItemShop.item[i * 2].Soluong == 0 && ManagerData.instance.ItemShop.item[(i * 2) + 1].Soluong == 0)
                {
                    if (ManagerData.instance.ItemGamePlay.ItemPlay[i].Num > 0)
                    {
                        holder.txtSoLuongDamua.text = "" + ManagerData.instance.ItemGamePlay.ItemPlay[i].Num;
                        ListItemChon[i].itemChon[i].SoluongDamua = ManagerData.instance.ItemGamePlay.ItemPlay[i].Num;
                        item.GetComponent<Image>().sprite = ListItemChon[i].itemChon[i].imgItem;
                        item.SetActive(true);
                    }
                    else if (ManagerData.instance.ItemChon.itemChon[i].SoluongDamua > 0)
                    {
                        holder.txtSoLuongDamua.text = "" + ManagerData.instance.ItemChon.itemChon[i].SoluongDamua;
                        ListItemChon[i].itemChon[i].SoluongDamua = ManagerData.instance.ItemChon.itemChon[i].SoluongDamua;
                        item.GetComponent<Image>().sprite = ListItemChon[i].itemChon[i].imgItem;
                        item.SetActive(true);
                    }
                    else
                    {
                        item.GetComponent<Image>().sprite = ListItemChon[i].itemChon[i].imgItemChuaChon;
                        item.SetActive(true);
                    }
                }
                else if (ManagerData.instance.ItemShop.item[i * 2].Soluong > 0 || ManagerData.instance.ItemShop.item[(i * 2) + 1].Soluong > 0)
                {
                    holder.txtSoLuongDamua.text = "" + ((ManagerData.instance.ItemShop.item[i * 2].Soluong) + (ManagerData.instance.ItemShop.item[(i * 2) + 1].Soluong * 3));
                    ListItemChon[i].itemChon[i].SoluongDamua = ManagerData.instance.ItemShop.item[i * 2].Soluong + (ManagerData.instance.ItemShop.item[(i * 2) + 1].Soluong * 3);
                    item.GetComponent<Image>().sprite = ListItemChon[i].itemChon[i].imgItem;
                    item.SetActive(true);
                }

            }
            if (i == 2)
            {
                if (ManagerData.instance.ItemShop.item[i * 2].Soluong == 0 && ManagerData.instance.ItemShop.item[(i * 2) + 1].Soluong == 0)
                {
                    if (ManagerData.instance.ItemGamePlay.ItemPlay[i].Num > 0)
                    {
                        holder.txtSoLuongDamua.text = "" + ManagerData.instance.ItemGamePlay.ItemPlay[i].Num;
                        ListItemChon[i].itemChon[i].SoluongDamua = ManagerData.instance.ItemGamePlay.ItemPlay[i].Num;
                        item.GetComponent<Image>().sprite = ListItemChon[i].itemChon[i].imgItem;
                        item.SetActive(true);
                    }
                    else if (ManagerData.instance.ItemChon.itemChon[i].SoluongDamua > 0)
                    {
                        holder.txtSoLuongDamua.text = "" + ManagerData.instance.ItemChon.itemChon[i].SoluongDamua;
                        ListItemChon[i].itemChon[i].SoluongDamua = ManagerData.instance.ItemChon.itemChon[i].SoluongDamua;
                        item.GetComponent<Image>().sprite = ListItemChon[i].itemChon[i].imgItem;
                        item.SetActive(true);
                    }
                    else
                    {
                        item.GetComponent<Image>().sprite = ListItemChon[i].itemChon[i].imgItemChuaChon;
                        item.SetActive(true);
                    }
                }
                else if (ManagerData.instance.ItemShop.item[i * 2].Soluong > 0 || ManagerData.instance.ItemShop.item[(i * 2) + 1].Soluong > 0)
                {
                    holder.txtSoLuongDamua.text = "" + ((ManagerData.instance.ItemShop.item[i * 2].Soluong) + (ManagerData.instance.ItemShop.item[(i * 2) + 1].Soluong * 3));
                    ListItemChon[i].itemChon[i].SoluongDamua = ManagerData.instance.ItemShop.item[i * 2].Soluong + (ManagerData.instance.ItemShop.item[(i * 2) + 1].Soluong * 3);
                    item.GetComponent<Image>().sprite = ListItemChon[i].itemChon[i].imgItem;
                    item.SetActive(true);
                }

            }
            if (i == 3)
            {
                if (ManagerData.instance.ItemShop.item[i * 2].Soluong == 0 && ManagerData.instance.ItemShop.item[(i * 2) + 1].Soluong == 0)
                {
                    if (ManagerData.instance.ItemGamePlay.ItemPlay[i].Num > 0)
                    {
                        holder.txtSoLuongDamua.text = "" + ManagerData.instance.ItemGamePlay.ItemPlay[i].Num;
                        ListItemChon[i].itemChon[i].SoluongDamua = ManagerData.instance.ItemGamePlay.ItemPlay[i].Num;
                        item.GetComponent<Image>().sprite = ListItemChon[i].itemChon[i].imgItem;
                        item.SetActive(true);
                    }
                    else if (ManagerData.instance.ItemChon.itemChon[i].SoluongDamua > 0)
                    {
                        holder.txtSoLuongDamua.text = "" + ManagerData.instance.ItemChon.itemChon[i].SoluongDamua;
                        ListItemChon[i].itemChon[i].SoluongDamua = ManagerData.instance.ItemChon.itemChon[i].SoluongDamua;
                        item.GetComponent<Image>().sprite = ListItemChon[i].itemChon[i].imgItem;
                        item.SetActive(true);
                    }
                    else
                    {
                        item.GetComponent<Image>().sprite = ListItemChon[i].itemChon[i].imgItemChuaChon;
                        item.SetActive(true);
                    }
                }
                else if (ManagerData.instance.ItemShop.item[i * 2].Soluong > 0 || ManagerData.instance.ItemShop.item[(i * 2) + 1].Soluong > 0)
                {
                    holder.txtSoLuongDamua.text = "" + ((ManagerData.instance.ItemShop.item[i * 2].Soluong) + (ManagerData.instance.ItemShop.item[(i * 2) + 1].Soluong * 3));
                    ListItemChon[i].itemChon[i].SoluongDamua = ManagerData.instance.ItemShop.item[i * 2].Soluong + (ManagerData.instance.ItemShop.item[(i * 2) + 1].Soluong * 3);
                    item.GetComponent<Image>().sprite = ListItemChon[i].itemChon[i].imgItem;
                    item.SetActive(true);
                }
            }
            if (i == 4)
            {
                if (ManagerData.instance.ItemShop.item[i * 2].Soluong == 0 && ManagerData.instance.ItemShop.item[(i * 2) + 1].Soluong == 0)
                {
                    if (ManagerData.instance.ItemGamePlay.ItemPlay[i].Num > 0)
                    {
                        holder.txtSoLuongDamua.text = "" + ManagerData.instance.ItemGamePlay.ItemPlay[i].Num;
                        ListItemChon[i].itemChon[i].SoluongDamua = ManagerData.instance.ItemGamePlay.ItemPlay[i].Num;
                        item.GetComponent<Image>().sprite = ListItemChon[i].itemChon[i].imgItem;
                        item.SetActive(true);
                    }
                    else if (ManagerData.instance.ItemChon.itemChon[i].SoluongDamua > 0)
                    {
                        holder.txtSoLuongDamua.text = "" + ManagerData.instance.ItemChon.itemChon[i].SoluongDamua;
                        ListItemChon[i].itemChon[i].SoluongDamua = ManagerData.instance.ItemChon.itemChon[i].SoluongDamua;
                        item.GetComponent<Image>().sprite = ListItemChon[i].itemChon[i].imgItem;
                        item.SetActive(true);
                    }
                    else
                    {
                        item.GetComponent<Image>().sprite = ListItemChon[i].itemChon[i].imgItemChuaChon;
                        item.SetActive(true);
                    }
                }
                else if (ManagerData.instance.ItemShop.item[i * 2].Soluong > 0 || ManagerData.instance.ItemShop.item[(i * 2) + 1].Soluong > 0)
                {
                    holder.txtSoLuongDamua.text = "" + ((ManagerData.instance.ItemShop.item[i * 2].Soluong) + (ManagerData.instance.ItemShop.item[(i * 2) + 1].Soluong * 3));
                    ListItemChon[i].itemChon[i].SoluongDamua = ManagerData.instance.ItemShop.item[i * 2].Soluong + (ManagerData.instance.ItemShop.item[(i * 2) + 1].Soluong * 3);
                    item.GetComponent<Image>().sprite = ListItemChon[i].itemChon[i].imgItem;
                    item.SetActive(true);
                }
            }
            // Added on every pass, whichever branch ran, so holder i lines up with
            // ListItemChon[i].
            ListItemChonHolder.Add(holder);
        }
    }
    /// <summary>
    /// An id outside the list changes nothing. A new value reaches the text on the next
    /// Update.
    /// </summary>
    public void UpdateItem(int id, int value)
    {
        // Has the same effect as writing ListItemChon[id] when id is in range. A value of 0 or
        // less turns the button to imgItemChuaChon on the next frame and makes Chon ignore taps on
        // it. A Dachon that is already true stays true.
        for (int i = 0; i < ListItemChon.Count; i++)
        {
            if (id == i)
            {
                ListItemChon[i].itemChon[i].SoluongDamua = value;
            }
        }
    }
    public void close()
    {
        // Only hides the panel. The clones and their counts stay, and FullItem is not run again.
        panelItemChon.SetActive(false);
    }

}
