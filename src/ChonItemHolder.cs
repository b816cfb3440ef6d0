/*
 * Handles taps on one item-choice button and runs two delayed passes over the character-focus
 * slots. Chon flips the Dachon flag of the ChonItemManager entry at ID and shows or hides that
 * entry's holder tick, but only for IDs 0 to 4 whose SoluongDamua is above zero. AddChar and
 * ClearChar each wait 0.1 s and then walk every slot in ManagerCharFocus.ListBtn. They keep each
 * slot's IDSelect and dahienthi in step with CharacterManager.ListIDChon at the same index.
 * AddChar fills slots, and ClearChar empties the slots that hold character k.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ChonItemHolder : MonoBehaviour
{
    public Image imgTick;
    public Text txtSoLuongDamua;
    /// <summary>
    /// Set by ChonItemManager.FullItem from IDItemChon, not from the button's position in the list.
    /// Chon uses it to index both ListItemChon and ListItemChonHolder.
    /// </summary>
    public int ID;
    public static int x;
    public static int n, j = 0;

    /// <summary>
    /// Chon works on the manager's holder at index ID, not necessarily on this object, so the order
    /// of ListItemChonHolder has to match the IDs for the right tick to change.
    /// </summary>
    public void Chon()
    {
        // The blocks for IDs 0 to 4 are alike, and any other ID changes nothing. Each block reads
        // itemChon at the same index as the list entry.
        if (ID == 0)
        {
            // An item with no count can't be ticked or unticked: with SoluongDamua at 0, both the
            // flag and the tick stay as they are.
            if (ChonItemManager.instance.ListItemChon[ID].itemChon[ID].SoluongDamua > 0)
            {
                if (ChonItemManager.instance.ListItemChon[ID].itemChon[ID].Dachon == false)
                {
                    // Ticks only when flag and tick agree as off. If Dachon is false but the tick
                    // is already shown, the tap does nothing.
                    if (ChonItemManager.instance.ListItemChonHolder[ID].imgTick.gameObject.activeSelf == false)
                    {
                        ChonItemManager.instance.ListItemChon[ID].itemChon[ID].Dachon = true;
                        ChonItemManager.instance.ListItemChonHolder[ID].imgTick.gameObject.SetActive(true);
                    }
                }
                else
                {
                    // Unticks only when flag and tick are both on. A set flag with a hidden tick
                    // is left as it is.
                    if (ChonItemManager.instance.ListItemChon[ID].itemChon[ID].Dachon == true && ChonItemManager.instance.ListItemChonHolder[ID].imgTick.gameObject.activeSelf == true)
                    {
                        ChonItemManager.instance.ListItemChon[ID].itemChon[ID].Dachon = false;
                        ChonItemManager.instance.ListItemChonHolder[ID].imgTick.gameObject.SetActive(false);
                    }
                }
            }
        }
        if (ID == 1)
        {
            if (ChonItemManager.instance.ListItemChon[ID].itemChon[ID].SoluongDamua > 0)
            {
                if (ChonItemManager.instance.ListItemChon[ID].itemChon[ID].Dachon == false)
                {
                    if (ChonItemManager.instance.ListItemChonHolder[ID].imgTick.gameObject.activeSelf == false)
                    {
                        ChonItemManager.instance.ListItemChon[ID].itemChon[ID].Dachon = true;
                        ChonItemManager.instance.ListItemChonHolder[ID].imgTick.gameObject.SetActive(true);
                    }
                }
                else
                {
                    if (ChonItemManager.instance.ListItemChon[ID].itemChon[ID].Dachon == true && ChonItemManager.instance.ListItemChonHolder[ID].imgTick.gameObject.activeSelf == true)
                    {
                        ChonItemManager.instance.ListItemChon[ID].itemChon[ID].Dachon = false;
                        ChonItemManager.instance.ListItemChonHolder[ID].imgTick.gameObject.SetActive(false);
                    }
                }
            }
        }

        if (ID == 2)
        {
            if (ChonItemManager.instance.ListItemChon[ID].itemChon[ID].SoluongDamua > 0)
            {
                if (ChonItemManager.instance.ListItemChon[ID].itemChon[ID].Dachon == false)
                {
                    if (ChonItemManager.instance.ListItemChonHolder[ID].imgTick.gameObject.activeSelf == false)
                    {
                        ChonItemManager.instance.ListItemChon[ID].itemChon[ID].Dachon = true;
                        ChonItemManager.instance.ListItemChonHolder[ID].imgTick.gameObject.SetActive(true);
                    }
                }
                else
                {
                    if (ChonItemManager.instance.ListItemChon[ID].itemChon[ID].Dachon == true && ChonItemManager.instance.ListItemChonHolder[ID].imgTick.gameObject.activeSelf == true)
                    {
                        ChonItemManager.instance.ListItemChon[ID].itemChon[ID].Dachon = false;
                        ChonItemManager.instance.ListItemChonHolder[ID].imgTick.gameObject.SetActive(false);
                    }
                }
            }
        }
        if (ID == 3)
        {
            if (ChonItemManager.instance.ListItemChon[ID].itemChon[ID].SoluongDamua > 0)
            {
                if (ChonItemManager.instance.ListItemChon[ID].itemChon[ID].Dachon == false)
                {
                    if (ChonItemManager.instance.ListItemChonHolder[ID].imgTick.gameObject.activeSelf == false)
                    {
                        ChonItemManager.instance.ListItemChon[ID].itemChon[ID].Dachon = true;
                        ChonItemManager.instance.ListItemChonHolder[ID].imgTick.gameObject.SetActive(true);
                    }
                }
                else
                {
                    if (ChonItemManager.instance.ListItemChon[ID].itemChon[ID].Dachon == true && ChonItemManager.instance.ListItemChonHolder[ID].imgTick.gameObject.activeSelf == true)
                    {
                        ChonItemManager.instance.ListItemChon[ID].itemChon[ID].Dachon = false;
                        ChonItemManager.instance.ListItemChonHolder[ID].imgTick.gameObject.SetActive(false);
                    }
                }
            }
        }
        if (ID == 4)
        {
            if (ChonItemManager.instance.ListItemChon[ID].itemChon[ID].SoluongDamua > 0)
            {
                if (ChonItemManager.instance.ListItemChon[ID].itemChon[ID].Dachon == false)
                {
                    if (ChonItemManager.instance.ListItemChonHolder[ID].imgTick.gameObject.activeSelf == false)
                    {
                        ChonItemManager.instance.ListItemChon[ID].itemChon[ID].Dachon = true;
                        ChonItemManager.instance.ListItemChonHolder[ID].imgTick.gameObject.SetActive(true);
                    }
                }
                else
                {
                    if (ChonItemManager.instance.ListItemChon[ID].itemChon[ID].Dachon == true && ChonItemManager.instance.ListItemChonHolder[ID].imgTick.gameObject.activeSelf == true)
                    {
                        ChonItemManager.instance.ListItemChon[ID].itemChon[ID].Dachon = false;
                        ChonItemManager.instance.ListItemChonHolder[ID].imgTick.gameObject.SetActive(false);
                    }
                }
            }
        }

    }

    //Truyền thông tin xuống khi chọn
    public IEnumerator AddChar(int k)
    {
        // WaitForSeconds counts scaled time, so the pass does not start while Time.timeScale is 0.
        yield return new WaitForSeconds(0.1f);

        // Fills every slot that is not yet shown and has a chosen ID other than -1, each with its
        // own chosen character.
        for (int i = 0; i < ManagerCharFocus.instance.ListBtn.Count; i++)
        {
            // ListIDChon needs at least as many entries as ListBtn, since slot i reads entry i.
            if (ManagerCharFocus.instance.ListBtn[i].charbtn[i].dahienthi == false && CharacterManager.instance.ListIDChon[i] != -1)
            {
                (ManagerCharFocus.instance.ListHolder[i].GetComponent<Button>()).image.overrideSprite
                    = CharacterManager.instance.listChar[CharacterManager.instance.ListIDChon[i]].charobj[CharacterManager.instance.ListIDChon[i]].Character;

                // Marking the slot as shown keeps later AddChar calls from overwriting it until
                // ClearChar resets it.
                ManagerCharFocus.instance.ListBtn[i].charbtn[i].dahienthi = true;

                // Stored so that ClearChar can find this slot by character ID.
                ManagerCharFocus.instance.ListBtn[i].charbtn[i].IDSelect = CharacterManager.instance.ListIDChon[i];

                ManagerCharFocus.instance.ListHolder[i].UpdateCharFocus(CharacterManager.instance.ListIDChon[i]);
            }
        }

    }
    /// <summary>
    /// Resets every slot showing character k, so one character placed in several slots is cleared
    /// from all of them. A k of -1 matches slots that are already free and resets them again.
    /// </summary>
    public IEnumerator ClearChar(int k)
    {
        yield return new WaitForSeconds(0.1f);

        for (int i = 0; i < ManagerCharFocus.instance.ListBtn.Count; i++)
        {
            if (ManagerCharFocus.instance.ListBtn[i].charbtn[i].IDSelect == k)
            {
                Debug.Log(" i : " + i);
                (ManagerCharFocus.instance.ListHolder[i].GetComponent<Button>()).image.overrideSprite
                    = ManagerCharFocus.instance.ListBtn[i].charbtn[i].imgBtn;

                ManagerCharFocus.instance.ListBtn[i].charbtn[i].IDSelect = -1;

                // Clearing ListIDChon as well stops the next AddChar from refilling this slot with
                // the same character.
                CharacterManager.instance.ListIDChon[i] = -1;

                ManagerCharFocus.instance.ListBtn[i].charbtn[i].dahienthi = false;

                // The freed slot's button is off, as ManagerCharFocus.Full leaves an empty one.
                ManagerCharFocus.instance.ListHolder[i].enabled = false;
                ManagerCharFocus.instance.ListHolder[i].ImgGold.gameObject.SetActive(false);
            }
        }

    }
}
