/*
 * Holds the current save point and the list of save point transforms, reached through _instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class SavePointHandler : MonoBehaviour 
{
	public static SavePointHandler _instance;
	public GameObject mg_CurrentSavepoint;
	public List<Transform> mt_Savepoints;
	// Use this for initialization
	void Awake () 
	{
		_instance = this;
	}
}
