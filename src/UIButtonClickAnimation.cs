/*
 * On pointer down only, gives a pressed UI element a short scale shake of 0.1 on x and y over 0.15
 * seconds.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UIButtonClickAnimation : MonoBehaviour, IPointerUpHandler, IPointerDownHandler
{	
	void Start () 
	{
	
	}

	public void OnPointerUp (PointerEventData eventData)
	{

	}

	public void OnPointerDown (PointerEventData eventData)
	{
		iTween.ShakeScale(gameObject, iTween.Hash("x", 0.1f, "y", 0.1f, "time", 0.15));
	}
}
