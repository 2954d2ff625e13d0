/*
 * Scrolls mg_Content upward in a repeating linear iTween move to local y 480 over 10 seconds,
 * started in Start. Set_Position and Start_Scroll form a second cycle: snap to local y -500, start
 * the same move, wait 10 seconds, then snap back again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ContentMover : MonoBehaviour 
{
	public GameObject mg_Content;
	
	// Use this for initialization
	void Start () 
	{
		iTween.MoveTo(mg_Content.gameObject,iTween.Hash("y",480,"Time",10f,"Delay",0,"easetype",iTween.EaseType.linear,"islocal",true,"looptype",iTween.LoopType.loop));
	}
	
	void Set_Position()
	{
		Debug.Log("----- changing Pos");
		mg_Content.transform.localPosition = new Vector3(0,-500,0);
		StartCoroutine ("Start_Scroll",0.5f);
	}
	
	IEnumerator Start_Scroll()
	{
		yield return new WaitForSeconds(0);
		Debug.Log("----- Starting Scroll");
		iTween.MoveTo(mg_Content.gameObject,iTween.Hash("y",480,"Time",10f,"Delay",0,"easetype",iTween.EaseType.linear,"islocal",true,"looptype",iTween.LoopType.loop));
		yield return new WaitForSeconds(10);
		Debug.Log("----- changing Pos Aft");
		Set_Position();
	}
}
