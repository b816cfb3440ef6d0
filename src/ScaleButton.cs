/*
 * Gives a UI element a brief press animation. Pressing or releasing shrinks it to 0.7 scale, and a
 * zero-second coroutine restores full size on the next frame. A pointer exit restores full size at
 * once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class ScaleButton : MonoBehaviour ,IPointerDownHandler,IPointerUpHandler,IPointerExitHandler{
	bool isclick =  false;

	public void OnPointerExit(PointerEventData eventData){
		transform.localScale = new Vector3 (1f,1f,1f);
	}
	public IEnumerator toExit(){
		yield return new WaitForSeconds(0);
		transform.localScale = new Vector3 (1f,1f,1f);
	}
	public void OnPointerUp (PointerEventData eventData){
		transform.localScale = new Vector3 (0.7f,0.7f,1f);
		StartCoroutine (toExit ());
	}

	public void OnPointerDown (PointerEventData eventData){
		transform.localScale = new Vector3 (0.7f,0.7f,1f);
		StartCoroutine (toExit ());
	}
}
