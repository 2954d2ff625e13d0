using UnityEngine;

public class RotateTexture : MonoBehaviour 
{
	public bool xAxis;
	public bool yAxis;
	
	public Material _mat;
	public float offset;
	public float scrollSpeed;
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Offset grows with total time since startup, so the scroll never resets; with both axes
		// set, the y branch runs last and its offset wins.
		offset = Time.time * scrollSpeed;
		if(xAxis)
		{
			_mat.mainTextureOffset = new Vector2(offset,0);
		}	
		if(yAxis)
		{
			_mat.mainTextureOffset = new Vector2(0,offset);
		}		
	}
}
