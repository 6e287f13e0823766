/*
 * Settings that CanvasFactory.Create applies to a new Canvas and its CanvasScaler.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace CyleLio
{
	public class CanvasConfig
	{
		public string name = "Canvas";
		/// <summary>
		/// The default is the enum's first value, ScreenSpaceOverlay, which ignores camera.
		/// </summary>
		public RenderMode renderMode;
		public bool pixelPerfect = true;
		public int planeDistance = 90;
		public bool eventSystem = true;
		public Camera camera;
		
		public CanvasScaler.ScaleMode scaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
		/// <summary>
		/// A portrait reference, where a match of 0.5 weighs width and height equally.
		/// </summary>
		public Vector2 referenceResolution = new Vector2(640, 1136);
		public CanvasScaler.ScreenMatchMode screenMatchModel;
		public float matchWidthOrHeight = 0.5f;
	}
}
