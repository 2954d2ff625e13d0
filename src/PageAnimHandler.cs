/*
 * Plays the entrance or exit tweens of every TweenHandler under this object, gathered in Start.
 * Call_TweenIn runs each handler's Call_Anim and Call_TweenOut its Reverse_Anim, skipping null
 * entries.
 */
using UnityEngine;

public class PageAnimHandler : MonoBehaviour 
{
	public TweenHandler[] Tween_Objs;

	private bool mb_FstTime;
	void OnEnable()
	{
		if(!mb_FstTime)
		{	
			mb_FstTime = true;
			return;
		}
	}
	void Start () 
	{
		Tween_Objs = gameObject.GetComponentsInChildren<TweenHandler>();
	}
	
	public void Call_TweenIn()
	{
		for(int i=0;i<Tween_Objs.Length;i++)
		{
			if(Tween_Objs[i] != null)
			{
				Tween_Objs[i].Call_Anim();
			}
		}
	}
	public void Call_TweenOut()
	{
		for(int i=0;i<Tween_Objs.Length;i++)
		{
			if(Tween_Objs[i] != null)
			{
				Tween_Objs[i].Reverse_Anim();
			}
		}
	}
}
