/*
 * Tweens UI pages in and out by page ID, and brings back the last stored page each time the object
 * is enabled. Call_EnablePage and Call_DisablePage scan the _UIObject list set in the inspector
 * and drive the PageAnimHandler of each matching entry. Both record the requested ID as
 * currentPage.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIAnimHandler : MonoBehaviour 
{	
	public UIObject[] _UIObject;

	public static UIAnimHandler _instance;
	
	int previousPage, currentPage;

	[HideInInspector]
	public int mi_CurrentPageID;

	void Awake()
	{
		_instance = this;
	}

	void OnEnable() 
	{
		// Reading the page ID kept in MyGamePrefs makes re-enabling show the same page again.
		mi_CurrentPageID = MyGamePrefs.si_CurrentPageID;
		Call_EnablePage (mi_CurrentPageID);
	}

	public void Call_EnablePage(int PageID) 
	{
		previousPage = currentPage;
		currentPage = PageID;

		foreach (UIObject _uiObjects in _UIObject) 
		{
			if(_uiObjects.mi_PageID == currentPage)			
			{
				if(_uiObjects.mg_Object.GetComponent<PageAnimHandler>())
				{
					_uiObjects.mg_Object.GetComponent<PageAnimHandler>().Call_TweenIn();
				}
			}
		}
	}


	public void Call_DisablePage(int PageID) 
	{
		previousPage = currentPage;
		currentPage = PageID;

		foreach (UIObject _uiObjects in _UIObject) 
		{
			if(_uiObjects.mi_PageID == currentPage)			
			{
				if(_uiObjects.mg_Object.GetComponent<PageAnimHandler>())
				{
					_uiObjects.mg_Object.GetComponent<PageAnimHandler>().Call_TweenOut();
				}
			}
		}
	}

	[Serializable]
	public class UIObject
	{
		public int mi_PageID;
		public GameObject mg_Object;
	}
}
