// Stand-in for the Unity engine: UI graphics, text, buttons and events.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction _call) { listeners.Add(_call); }
		public void Invoke() { foreach (UnityAction call in listeners.ToArray()) call(); }
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary> Held only so that the game's using resolves; the game has its own scene manager. </summary>
	public struct Scene { }
}

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
	}

	public class Image : Graphic
	{
		public Sprite sprite;

		public void SetNativeSize()
		{
			if (sprite != null) ((RectTransform)transform).sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
		}
	}

	public class Text : Graphic
	{
		public string text = string.Empty;
		public int fontSize = 14;

		/// <summary> Estimated: the longest line's characters times the font size. </summary>
		public float preferredWidth
		{
			get
			{
				int longest = 0;
				foreach (string line in text.Split('\n')) longest = Math.Max(longest, line.Length);
				return longest * fontSize;
			}
		}

		/// <summary> Estimated: the lines times the font size. </summary>
		public float preferredHeight { get { return text.Split('\n').Length * fontSize; } }
	}

	public class Button : MonoBehaviour
	{
		public bool interactable = true;
		public Events.UnityEvent onClick = new Events.UnityEvent();
	}
}
