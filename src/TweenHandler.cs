/*
 * Animates one UI element in and out with iTween according to its chosen effect: sliding in from
 * 1000 units off one side, scaling up from zero, fading alpha, or filling an Image. OnEnable
 * resets it to the hidden start state, Call_Anim plays it toward its target, and Reverse_Anim
 * hides it again; PageAnimHandler calls these two for each element of a page. Fade and fill tweens
 * report progress through message callbacks named in the iTween hash, so those strings must match
 * the method names here. An extra Image alpha fade and a background flag can be added to any
 * effect.
 */
using UnityEngine;
using UnityEngine.UI;

public class TweenHandler : MonoBehaviour 
{
	[Header("EffectType :")]
	public e_EffectType m_EffectType;
	public bool mb_WithAlphaFade;
	public bool mb_isBG;
	[Header("Slide From :")]
	public e_SlideFrom m_SlideFrom;

	[Header("Effect Details :")]
	public iTween.EaseType effectType;
	public iTween.LoopType loopType;
	/// <summary>
	/// Target alpha for fade-ins, from 0 to 1; the fade-in callbacks snap to this value when they
	/// complete.
	/// </summary>
	public float mf_AlphaVal;
	/// <summary>
	/// Alpha fade-ins run for mf_Time minus 0.1 seconds, so 1 gives 0.9 seconds; fills, scales and
	/// slides use the full value.
	/// </summary>
	public float mf_Time;
	public float mf_Delay;
	/// <summary>
	/// Used by the reverse scale, fade and fill; the reverse slide always starts at once.
	/// </summary>
	public float mf_RevDelay;
	/// <summary>
	/// Awake overwrites both with the element's local position, so any value set in the inspector
	/// is replaced.
	/// </summary>
	public float mf_XVal;
	public float mf_YVal;
	/// <summary>
	/// Target fillAmount for ImageFill, where 1 is a full image; the reverse fill runs from this
	/// back to 0.
	/// </summary>
	public float mf_FillVal;
	/// <summary>
	/// Selects a Text component instead of an Image for the AlphaFade effect; the extra alpha fade
	/// always uses an Image.
	/// </summary>
	public bool mb_IsText;

	/// <summary>
	/// Refreshed on each enable; only its RGB is reused, since the fade-in ends at mf_AlphaVal
	/// instead of the captured alpha.
	/// </summary>
	public Color mc_Originalcolor = Color.white;

	public enum e_EffectType
	{
		Slide,
		Scale,
		AlphaFade,
		ImageFill
	}
	public enum e_SlideFrom
	{
		None,
		Left,
		Right,
		Up,
		Down
	}

	void Awake ()
	{
		// The position set in the editor is the slide target. It is stored once, before the first
		// enable pushes the element off screen, so a later enable after a reverse slide keeps it.
		mf_XVal = transform.localPosition.x;
		mf_YVal = transform.localPosition.y;
	}

	void OnEnable () 
	{
		Set_InitialPos();
	}

	/// <summary>
	/// Puts the element in its hidden start state so Call_Anim has something to animate toward.
	/// Example: target (200, 50) sliding from Left starts at (-800, 50).
	/// </summary>
	void Set_InitialPos()
	{
		if(m_EffectType == e_EffectType.Slide)
		{
			// The element is pushed 1000 units off screen from its stored slide target.
			Vector3 pos = new Vector3(mf_XVal, mf_YVal, transform.localPosition.z);
			// With e_SlideFrom.None the position is reset to the stored target and no offset is
			// applied.
			if(m_SlideFrom == e_SlideFrom.Left)
			{
				pos.x -= 1000;
			}
			else if(m_SlideFrom == e_SlideFrom.Right)
			{
				pos.x += 1000;
			}
			else if(m_SlideFrom == e_SlideFrom.Up)
			{
				pos.y += 1000;
			}
			else if(m_SlideFrom == e_SlideFrom.Down)
			{
				pos.y -= 1000;
			}
			transform.localPosition = pos;
		}
		else if(m_EffectType == e_EffectType.Scale)
		{
			// Call_Anim scales back to 1 on x and y, so any other original scale is not restored.
			transform.localScale = Vector3.zero;
		}
		else if(m_EffectType == e_EffectType.AlphaFade)
		{
			// Colour is kept and only alpha drops to 0, so the fade-in changes nothing but
			// transparency.
			if(mb_IsText)
			{
				mc_Originalcolor = gameObject.GetComponent<Text>().color;
				GetComponent<Text>().color = new Color(mc_Originalcolor.r,mc_Originalcolor.g,mc_Originalcolor.b,0);
			}
			else
			{
				mc_Originalcolor = gameObject.GetComponent<Image>().color;
				GetComponent<Image>().color = new Color(mc_Originalcolor.r,mc_Originalcolor.g,mc_Originalcolor.b,0);
			}
		}
		else if(m_EffectType == e_EffectType.ImageFill)
		{
			gameObject.GetComponent<Image>().fillAmount = 0;
		}
		
		if(mb_WithAlphaFade)
		{
			mc_Originalcolor = gameObject.GetComponent<Image>().color;
			GetComponent<Image>().color = new Color(mc_Originalcolor.r,mc_Originalcolor.g,mc_Originalcolor.b,0);
		}
		
		// The background Image stays hidden until Call_Anim turns it on.
		if(mb_isBG)
		{
			GetComponent<Image>().enabled = false;
		}
	}

	public void Call_Anim()
	{
		if(m_EffectType == e_EffectType.Slide)
		{
			// Left and Right tween only x, Up and Down only y; None matches no case and leaves the
			// element offset.
			switch (m_SlideFrom)
			{
				case e_SlideFrom.Left:
					iTween.MoveTo(gameObject,iTween.Hash("x",mf_XVal,"looptype",loopType,"Time",mf_Time,"easeType",effectType,"islocal",true,"delay",mf_Delay));
					break;
				case e_SlideFrom.Right:
					iTween.MoveTo(gameObject,iTween.Hash("x",mf_XVal,"looptype",loopType,"Time",mf_Time,"easeType",effectType,"islocal",true,"delay",mf_Delay));
					break;
				case e_SlideFrom.Up:
					iTween.MoveTo(gameObject,iTween.Hash("y",mf_YVal,"looptype",loopType,"Time",mf_Time,"easeType",effectType,"islocal",true,"delay",mf_Delay));
					break;
				case e_SlideFrom.Down:
					iTween.MoveTo(gameObject,iTween.Hash("y",mf_YVal,"looptype",loopType,"Time",mf_Time,"easeType",effectType,"islocal",true,"delay",mf_Delay));
					break;
			}
		}
		else if(m_EffectType == e_EffectType.Scale)
		{
			iTween.ScaleTo(gameObject,iTween.Hash("x",1f,"y",1f,"time",mf_Time,"delay",mf_Delay,"looptype",loopType,"islocal",true,"easetype",effectType));
		}
		else if(m_EffectType == e_EffectType.AlphaFade)
		{
			if(mb_IsText)
			{
				// Starting from the current alpha lets a fade continue smoothly if it begins
				// part-way; oncompletetarget sends the completion message to this object.
				iTween.ValueTo(gameObject,iTween.Hash("from",gameObject.GetComponent<Text>().color.a,"to",mf_AlphaVal,"Time",mf_Time - 0.1f,"delay",mf_Delay,"easetype",effectType,"onupdate","TextFade","oncomplete","OnTextFadeComplete","oncompletetarget",gameObject));
			}
			else
			{
				iTween.ValueTo(gameObject,iTween.Hash("from",gameObject.GetComponent<Image>().color.a,"to",mf_AlphaVal,"Time",mf_Time - 0.1f,"delay",mf_Delay,"easetype",effectType,"onupdate","SpriteFade","oncomplete","OnSpriteFadeComplete","oncompletetarget",gameObject));
			}
		}
		else if(m_EffectType == e_EffectType.ImageFill)
		{
			// Fill always restarts from 0 and reports each step through ChangeVal.
			iTween.ValueTo(gameObject,iTween.Hash("from",0,"to",mf_FillVal,"looptype",loopType,"Time",mf_Time,"easeType",effectType,"delay",mf_Delay,"onupdate","ChangeVal"));
		}

		if(mb_WithAlphaFade)
		{
			iTween.ValueTo(gameObject,iTween.Hash("from",gameObject.GetComponent<Image>().color.a,"to",mf_AlphaVal,"Time",mf_Time - 0.1f,"delay",mf_Delay,"easetype",effectType,"onupdate","SpriteFade","oncomplete","OnSpriteFadeComplete","oncompletetarget",gameObject));
		}
		if(mb_isBG)
		{
			// The background appears at once, without waiting for mf_Delay.
			GetComponent<Image>().enabled = true;
		}
	}

	/// <summary>
	/// iTween onupdate callback that writes each tweened value into the Image fill.
	/// </summary>
	void ChangeVal(float newVal)
	{
		gameObject.GetComponent<Image>().fillAmount = newVal;
	}
	/// <summary>
	/// Keeps the current RGB and sets only alpha, for both fade in and fade out.
	/// </summary>
	public void TextFade(float value)
	{
		gameObject.GetComponent<Text>().color = new Color(gameObject.GetComponent<Text>().color.r,gameObject.GetComponent<Text>().color.g,gameObject.GetComponent<Text>().color.b,value);
	}
	
	/// <summary>
	/// Snaps alpha to the exact target once the tween ends, so the shortened fade still finishes at
	/// mf_AlphaVal.
	/// </summary>
	public void OnTextFadeComplete()
	{
		gameObject.GetComponent<Text>().color = new Color(gameObject.GetComponent<Text>().color.r,gameObject.GetComponent<Text>().color.g,gameObject.GetComponent<Text>().color.b, mf_AlphaVal);
	}
	
	public void SpriteFade(float value)
	{
		gameObject.GetComponent<Image>().color = new Color(gameObject.GetComponent<Image>().color.r,gameObject.GetComponent<Image>().color.g,gameObject.GetComponent<Image>().color.b,value);
	}
	
	public void OnSpriteFadeComplete()
	{
		gameObject.GetComponent<Image>().color = new Color(gameObject.GetComponent<Image>().color.r,gameObject.GetComponent<Image>().color.g,gameObject.GetComponent<Image>().color.b,mf_AlphaVal);
	}

	/// <summary>
	/// Reverse completion pins alpha to exactly 0 whatever value the last update left.
	/// </summary>
	public void OnSpriteFadeReverseComplete()
	{
		gameObject.GetComponent<Image>().color = new Color(gameObject.GetComponent<Image>().color.r,gameObject.GetComponent<Image>().color.g,gameObject.GetComponent<Image>().color.b,0);
	}

	public void OnTextFadeReverseComplete()
	{
		gameObject.GetComponent<Text>().color = new Color(gameObject.GetComponent<Text>().color.r,gameObject.GetComponent<Text>().color.g,gameObject.GetComponent<Text>().color.b,0);
	}


	public void Reverse_Anim()
	{
		if(m_EffectType == e_EffectType.Slide)
		{
			switch (m_SlideFrom)
			{
				case e_SlideFrom.Left:
				// Reverse slides go to a fixed ±1000 on one axis, not to the stored target ±1000;
				// a target x of 200 sliding Left moves to -1000, not -800. The next OnEnable still
				// restarts from the target-based offset.
				iTween.MoveTo(gameObject,iTween.Hash("x",-1000,"looptype",loopType,"Time",0.1,"easeType",iTween.EaseType.linear,"islocal",true,"delay",0));
					break;
				case e_SlideFrom.Right:
					iTween.MoveTo(gameObject, iTween.Hash("x",1000,"looptype",loopType,"Time",0.1,"easeType",iTween.EaseType.linear,"islocal",true,"delay",0));
					break;
				case e_SlideFrom.Up:
					iTween.MoveTo(gameObject, iTween.Hash("y",1000,"looptype",loopType,"Time",0.1,"easeType",iTween.EaseType.linear,"islocal",true,"delay",0));
					break;
				case e_SlideFrom.Down:
					iTween.MoveTo(gameObject, iTween.Hash("y",-1000,"looptype",loopType,"Time",0.1,"easeType",iTween.EaseType.linear,"islocal",true,"delay",0));
					break;
			}
		}
		else if(m_EffectType == e_EffectType.Scale)
		{
			// Shrinks to zero in 0.1 seconds after mf_RevDelay, using a linear ease instead of
			// effectType.
			iTween.ScaleTo(gameObject,iTween.Hash("x",0,"y",0,"Time",0.1f,"delay",mf_RevDelay,"looptype",loopType,"islocal",true,"easetype",iTween.EaseType.linear));
		}
		else if(m_EffectType == e_EffectType.AlphaFade)
		{
			if(mb_IsText)
			{
				// The reverse fade runs over the full mf_Time, unlike the fade-in, and ends at
				// alpha 0.
				iTween.ValueTo(gameObject,iTween.Hash("from",gameObject.GetComponent<Text>().color.a,"to",0,"Time",mf_Time,"delay",mf_RevDelay,"easetype",effectType,"onupdate","TextFade","oncomplete","OnTextFadeReverseComplete","oncompletetarget",gameObject));
			}
			else
			{
				iTween.ValueTo(gameObject,iTween.Hash("from",gameObject.GetComponent<Image>().color.a,"to",0,"Time",mf_Time,"delay",mf_RevDelay,"easetype",effectType,"onupdate","SpriteFade","oncomplete","OnSpriteFadeReverseComplete","oncompletetarget",gameObject));
			}
		}
		else if(m_EffectType == e_EffectType.ImageFill)
		{
			// Empties the fill from mf_FillVal back to 0 through ChangeVal.
			iTween.ValueTo(gameObject,iTween.Hash("from",mf_FillVal,"to",0,"looptype",loopType,"Time",mf_Time,"easeType",effectType,"delay",mf_RevDelay,"onupdate","ChangeVal"));
		}
		
		if(mb_WithAlphaFade)
		{
			iTween.ValueTo(gameObject,iTween.Hash("from",gameObject.GetComponent<Image>().color.a,"to",0,"Time",mf_Time,"delay",mf_RevDelay,"easetype",effectType,"onupdate","SpriteFade","oncomplete","OnSpriteFadeReverseComplete","oncompletetarget",gameObject));
		}
		if(mb_isBG)
		{
			// The background is hidden immediately, while any reverse tweens above may still be
			// running.
			GetComponent<Image>().enabled = false;
		}
	}
}
