using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// One button of the character bar. Dragging it carries a "Char" marker over the field; the slot
/// that the marker leaves on release places character ID (SlotLand.OnTriggerExit2D).
/// </summary>
public class CharBtnFocusHolder : MonoBehaviour, IDragHandler, IPointerDownHandler, IPointerUpHandler
{
    public Image ImgGold;
    public Text txtTienMua;
    public int ID;
    public int IDBtnFucos;

    public GameObject preview;
    public Vector3 posFirst;
    public bool drag;

    /// <summary>
    /// Readies the button for character k: its id, its price and the gold image, enabled again.
    /// </summary>
    public void UpdateCharFocus(int k)
    {
        ID = k;
        txtTienMua.text = string.Empty + CharacterManager.instance.listChar[k].charobj[k].TienMua;
        ImgGold.gameObject.SetActive(true);
        enabled = true;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        posFirst = Camera.main.ScreenToWorldPoint(Input.mousePosition);
    }

    public void OnDrag(PointerEventData eventData)
    {
        Vector3 posMouse = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        posMouse.z = 0;
        if (!drag)
        {
            if (Vector3.Distance(posFirst, posMouse) > 0.01f)
            {
                drag = true;
                ManagerCharFocus.instance.drag = true;
                ManagerCharFocus.instance.IDSelectNow = ID;
                preview = Instantiate(ManagerCharFocus.instance.preview, posMouse, Quaternion.identity);
            }
        }
        else
        {
            preview.transform.position = posMouse;
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (drag)
        {
            // The marker leaves the slot under it as it goes, and the slot places the character.
            drag = false;
            ManagerCharFocus.instance.drag = false;
            Destroy(preview);
        }
    }
}
