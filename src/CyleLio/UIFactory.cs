/*
 * Creates UI elements under a parent. CreateSprite adds an Image with a sprite from SpriteFactory,
 * and CreateText adds a Text with a font from FontFactory. Both set the anchor as pivot and as
 * both anchor corners, so the element is exactly width by height and position is an offset from
 * that point of the parent.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CyleLio
{
	public class UIFactory
	{
		public static GameObject CreateSprite(SpriteConfig config, GameObject parent = null)
		{
			GameObject go = new GameObject(config.name);
			if (parent)
			{
				// Parenting comes first, so the rect values below are measured in the parent's
				// rect.
				go.transform.SetParent(parent.transform);
			}
			
			// Image
			Image img = go.AddComponent<Image>();
			img.sprite = SpriteFactory.GetSprite(config.spriteName);
			img.preserveAspect = config.preserveAspect;
			
			// The scale multiplies the drawn size on top of width and height.
			img.transform.localScale = config.scale;
			
			img.rectTransform.pivot = config.anchor;
			// With equal min and max anchors, sizeDelta is the exact size, not a stretch margin.
			// For example, anchor (0.5, 0.5) with position (-284, 0) centres the image 284 units
			// left of the parent's centre.
			img.rectTransform.anchorMax = config.anchor;
			img.rectTransform.anchorMin = config.anchor;
			img.rectTransform.sizeDelta = new Vector2(config.width, config.height);
			img.rectTransform.anchoredPosition = config.position;

			return go;
		}

		public static GameObject CreateText(TextConfig config, GameObject parent = null)
		{
			GameObject go = new GameObject(config.name);
			if (parent)
			{
				go.transform.SetParent(parent.transform);
			}
			
			// Text
			Text text = go.AddComponent<Text>();
			// Fonts must have been loaded with FontFactory.LoadFont beforehand.
			text.font = FontFactory.GetFont(config.fontName);
			text.text = config.text;
			text.color = config.fontColor;
			text.fontSize = config.fontSize;
			text.alignment = config.align;
			text.verticalOverflow = config.verticalOverflow;
			
			text.rectTransform.pivot = config.anchor;
			text.rectTransform.anchorMax = config.anchor;
			text.rectTransform.anchorMin = config.anchor;
			// The text area is fixed, and alignment places the text within it.
			text.rectTransform.sizeDelta = new Vector2(config.width, config.height);
			text.rectTransform.anchoredPosition = config.position;
	
			return go;
		}
	}
}
