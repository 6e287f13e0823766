/*
 * Image settings for UIFactory.CreateSprite, where anchor serves as both pivot and anchor point,
 * and spriteName must be among the sprites SpriteFactory has loaded.
 */
using UnityEngine;

namespace CyleLio
{
	public class SpriteConfig
	{
		public string name = "Sprite";
		public float width;
		public float height;
		public Vector2 position = Vector2.zero;
		public Vector2 anchor = Vector2.zero;
		public Vector3 scale = Vector3.one;
		
		public string spriteName = "Sprite";
		public bool preserveAspect = true;
	}
}
