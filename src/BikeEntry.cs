/*
 * Moves a camera between four fixed viewpoints, indexed 0 to 3, when the next and previous buttons
 * are pressed. Each press tweens the camera's x and z as two half-second linear moves. Going
 * forward moves x first and then z; going back moves z first and then x.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.SocialPlatforms;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;

public class BikeEntry : MonoBehaviour 
{

	public GameObject mg_BikeParent,mg_Cam;

	/// <summary>
	/// Current viewpoint, starting at 0 by default; both buttons keep it within 0 to 3.
	/// </summary>
	private int _iBikeindex;
	// Use this for initialization
	void Start () 
	{
		
	}


	public void Btn_NextClick()
	{
		
		// At 3 the index stays the same, but the branches below still tween the camera again
		// toward the index-3 viewpoint.
		if(_iBikeindex!=3)
		{
			_iBikeindex+=1;
			Debug.Log("----- Bike Count::::"+_iBikeindex);

		}


		if(_iBikeindex==0)
		{
			mg_Cam.transform.position = new Vector3(-0.837f,0.95f,-3.521f);
		}
		else if(_iBikeindex==1)
		{

			iTween.MoveTo(mg_Cam.gameObject, iTween.Hash("x",3.65f, "time",0.5, "easetype", iTween.EaseType.linear));	
			// The 0.5 delay matches the first tween's 0.5 time, so z starts only after x has
			// finished, giving an L-shaped path.
			iTween.MoveTo(mg_Cam.gameObject, iTween.Hash("z",0.4f, "delay",0.5,"time",0.5, "easetype", iTween.EaseType.linear));
		}
		else if(_iBikeindex==2)
		{
			iTween.MoveTo(mg_Cam.gameObject, iTween.Hash("x",8.7f, "time",0.5, "easetype", iTween.EaseType.linear));	
			iTween.MoveTo(mg_Cam.gameObject, iTween.Hash("z",2.9f, "delay",0.5,"time",0.5, "easetype", iTween.EaseType.linear));
		}

		else if(_iBikeindex==3)
		{
			iTween.MoveTo(mg_Cam.gameObject, iTween.Hash("x",13.1f, "time",0.5, "easetype", iTween.EaseType.linear));	
			iTween.MoveTo(mg_Cam.gameObject, iTween.Hash("z",6.2f, "delay",0.5,"time",0.5, "easetype", iTween.EaseType.linear));
		}

	}

	public void Btn_PrevClick()
	{
		
		if(_iBikeindex!=0)
		{
			_iBikeindex-=1;
			Debug.Log("----- Bike Count::::"+_iBikeindex);
		}

		if(_iBikeindex==0)
		{

			// Here z moves at once and x waits 0.5 seconds, so the camera retraces its forward
			// path in reverse order.
			iTween.MoveTo(mg_Cam.gameObject, iTween.Hash("x",-0.837f, "delay",0.5,"time",0.5, "easetype", iTween.EaseType.linear));	
			iTween.MoveTo(mg_Cam.gameObject, iTween.Hash("z",-3.521f, "time",0.5, "easetype", iTween.EaseType.linear));
		}
		else if(_iBikeindex==1)
		{
			iTween.MoveTo(mg_Cam.gameObject, iTween.Hash("x",3.65f, "delay",0.5,"time",0.5, "easetype", iTween.EaseType.linear));
			iTween.MoveTo(mg_Cam.gameObject, iTween.Hash("z",0.4f, "time",0.5, "easetype", iTween.EaseType.linear));
		}
		else if(_iBikeindex==2)
		{
			iTween.MoveTo(mg_Cam.gameObject, iTween.Hash("x",8.7f,"delay",0.5, "time",0.5, "easetype", iTween.EaseType.linear));
			iTween.MoveTo(mg_Cam.gameObject, iTween.Hash("z",2.9f, "time",0.5, "easetype", iTween.EaseType.linear));
		}

		else if(_iBikeindex==3)
		{
			iTween.MoveTo(mg_Cam.gameObject, iTween.Hash("x",13.05f,"delay",0.5, "time",0.5, "easetype", iTween.EaseType.linear));
			iTween.MoveTo(mg_Cam.gameObject, iTween.Hash("z",6.2f, "time",0.5, "easetype", iTween.EaseType.linear));
		}

	}

}
