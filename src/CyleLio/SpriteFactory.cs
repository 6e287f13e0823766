/*
 * Loads every Sprite under one Resources path and looks them up by name.
 */
using System;
using UnityEngine;

namespace CyleLio
{
	public class SpriteFactory
	{
		private static Sprite[] textures;
		private static string[] textureNames;
		
		public static void LoadSprites(string name)
		{
			// Each call replaces the previous set, so only the latest path's sprites can be found.
			textures = Resources.LoadAll<Sprite>(name);
			textureNames = new string[textures.Length];
			
			for (int i = 0 ; i < textureNames.Length ; i++)
			{
				textureNames[i] = textures[i].name;
			}
		}
		
		public static Sprite GetSprite(string name)
		{
			// The first sprite with a matching name wins.
			return textures[Array.IndexOf(textureNames, name)];
		}
	}
}
