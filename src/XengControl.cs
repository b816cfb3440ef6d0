/*
 * Drag source that, once the pointer has moved more than 0.01 world units from the press point,
 * spawns ManagerData's XengPreview at the pointer and moves it on each drag event. Release
 * destroys it and clears drag; a press without enough movement spawns nothing. Its drag flag is
 * local and is not shared with any manager.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class XengControl : MonoBehaviour, IDragHandler, IPointerDownHandler, IPointerUpHandler
{
    public GameObject xeng;
    public Vector3 posFirst;
    public bool drag;

    public void OnPointerDown(PointerEventData eventData)
    {
        posFirst = Camera.main.ScreenToWorldPoint(Input.mousePosition);
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (!drag)
        {
            if (Vector3.Distance(posFirst, Camera.main.ScreenToWorldPoint(Input.mousePosition)) > 0.01f)
            {
                drag = true;
                Vector3 posMouse = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                // Zeroing z puts the preview on the 2D plane instead of at the camera's z.
                posMouse.z = 0;
                xeng = Instantiate(ManagerData.instance.XengPreview, posMouse, Quaternion.identity);
            }
        }
        else if (drag)
        {
            Vector3 posMouse = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            posMouse.z = 0;
            xeng.transform.position = posMouse;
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
            // Clearing drag first means the next press starts a new preview.
            drag = false;
            Destroy(xeng);
        }
    }

}
