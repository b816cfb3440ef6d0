/*
 * Drag-and-drop slot for one item in the in-game bar. A press records the world point. Once the
 * pointer has moved more than 0.01 units and stock is above zero, a preview prefab spawns and
 * follows the pointer, and the manager's drag flag and IDDragNow are set. Release after a drag
 * lowers the shown count and both stored counts by one, or pins them to zero, then clears the drag
 * flags and destroys the preview. IdItem indexes both the asset list and its ItemPlay array.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ItemGameHolder : MonoBehaviour, IDragHandler, IPointerDownHandler, IPointerUpHandler
{
    public Image ICon;
    public Image Block;
    public Image ImgNum;
    public Text txtNum;
    public int IdItem;

    public GameObject preview;
    public Vector3 posFirst;
    public bool drag;

    public void OnPointerDown(PointerEventData eventData)
    {
        // Start point for the movement threshold in OnDrag.
        posFirst = Camera.main.ScreenToWorldPoint(Input.mousePosition);
    }
    public void OnDrag(PointerEventData eventData)
    {
        // With zero stock, dragging does nothing at all.
        if (ItemGameManager.instance.ListItemGame[IdItem].ItemPlay[IdItem].Num > 0)
        {
            if (!drag)
            {
                // The 0.01-unit threshold means a press with no movement never spawns a preview.
                if (Vector3.Distance(posFirst, Camera.main.ScreenToWorldPoint(Input.mousePosition)) > 0.01f)
                {
                    drag = true;
                    ItemGameManager.instance.drag = true;
                    ItemGameManager.instance.IDDragNow = IdItem;
                    Vector3 posMouse = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    // ScreenToWorldPoint keeps the camera's z for a mouse position with zero z, so
                    // z is reset to put the preview on the 2D plane.
                    posMouse.z = 0;
                    preview = Instantiate(ManagerData.instance.ItemGamePlay.ItemPlay[IdItem].PreviewItem, posMouse, Quaternion.identity);
                }
            }
            else if (drag)
            {
                Vector3 posMouse = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                posMouse.z = 0;
                preview.transform.position = posMouse;
            }
        }

        
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        if (!drag)
        {
            //âm thanh hoac khong lam gi
        }
        else
        {
            if (ItemGameManager.instance.ListItemGame[IdItem].ItemPlay[IdItem].Num >0)
            {
                // Text comes from the count before it drops, so a count of 3 shows 2.
                ItemGameManager.instance.ListItemHolderGame[IdItem].txtNum.text = string.Empty + (ItemGameManager.instance.ListItemGame[IdItem].ItemPlay[IdItem].Num - 1);
                ManagerData.instance.ItemChon.itemChon[IdItem].SoluongDamua -= 1;
                ManagerData.instance.ItemGamePlay.ItemPlay[IdItem].Num -= 1;
            }else if (ItemGameManager.instance.ListItemGame[IdItem].ItemPlay[IdItem].Num <=0)
            {
                ItemGameManager.instance.ListItemHolderGame[IdItem].txtNum.text = string.Empty + 0;
                ManagerData.instance.ItemChon.itemChon[IdItem].SoluongDamua = 0;
                ManagerData.instance.ItemGamePlay.ItemPlay[IdItem].Num = 0;
            }
            

            // Both flags reset so the next press starts a new drag.
            drag = false;
            ItemGameManager.instance.drag = false;
            Destroy(preview);
        }
    }
}
