// Plain stand-in of Unity's UI (UnityEngine.UI) and pointer events (UnityEngine.EventSystems): the values the
// game's scripts set, which the renderer stand-in prints.
using System;

namespace UnityEngine.UI
{
	/// <summary>
	/// 115: Carries no data here, unlike Unity's PointerEventData, which holds pointer position,
	/// button and press details.
	/// </summary>
	public class Text : Behaviour
	{
		public string text = "";
		public Color color = Color.white;

		internal override string Describe()
		{
			return "text \"" + text + "\" " + color;
		}
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
		float mf_Fill = 1;

		public float fillAmount
		{
			get { return mf_Fill; }
			set { mf_Fill = Math.Clamp(value, 0, 1); }
		}

		internal override string Describe()
		{
			return "image " + (sprite ? sprite.name + " " : "") + "alpha " + Math.Round(color.a, 2) + " fill " + Math.Round(fillAmount, 2);
		}
	}

	public class Outline : Behaviour
	{
		public Color effectColor;

		internal override string Describe()
		{
			return "outline " + effectColor;
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
	}

	public interface IPointerDownHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IPointerUpHandler
	{
		void OnPointerUp(PointerEventData eventData);
	}
}
