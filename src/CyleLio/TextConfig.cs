/*
 * Settings for UIFactory.CreateText, where fontName must already be loaded by FontFactory.LoadFont
 * and anchor is both pivot and anchor.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CyleLio
{
	public class TextConfig
	{
		public string name = "Text";
		public float width;
		public float height;
		public Vector2 position = Vector2.zero;
		public Vector2 anchor = Vector2.zero;
		public TextAnchor align;
		
		public int fontSize = 12;
		public Color fontColor = Color.white;
		/// <summary>
		/// With Overflow, text runs past height instead of being clipped.
		/// </summary>
		public VerticalWrapMode verticalOverflow = VerticalWrapMode.Overflow;
		public string fontName;
		public string text = string.Empty;
	}
}
