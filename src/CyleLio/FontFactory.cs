/*
 * Keeps fonts loaded from Resources, with a parallel name array so GetFont can find a font by
 * asset name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CyleLio
{
	public class FontFactory
	{
		private static List<Font> fonts = new List<Font>();
		/// <summary>
		/// Fixed room for 20 names, where slot i names fonts[i].
		/// </summary>
		private static string[] fontNames = new string[20];

		public static void LoadFont(string name)
		{
			Font font = (Font)Resources.Load(name);
			// Inserting at Count appends, so the new font's name goes to slot Count - 1.
			fonts.Insert(fonts.Count, font);
			fontNames[fonts.Count - 1] = font.name;
		}
		
		public static Font GetFont(string name)
		{
			return fonts[Array.IndexOf(fontNames, name)];
		}
	}
}
