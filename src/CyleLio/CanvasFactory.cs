/*
 * Builds a UI root: a Canvas with a scaler and a raycaster, so its children are drawn, scaled to
 * the screen and can be clicked. It also adds an EventSystem and input module on the same object
 * when requested.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace CyleLio
{
	public class CanvasFactory
	{
		public static GameObject Create(CanvasConfig config, GameObject parent = null)
		{
			GameObject go = new GameObject(config.name);
			if (parent)
			{
				go.transform.SetParent(parent.transform);
			}
			
			Canvas canvas = go.AddComponent<Canvas>();
			canvas.renderMode = config.renderMode;
			canvas.pixelPerfect = config.pixelPerfect;
			canvas.planeDistance = config.planeDistance;
			canvas.worldCamera = config.camera;
			
			CanvasScaler scaler = go.AddComponent<CanvasScaler>();
			scaler.uiScaleMode = config.scaleMode;
			scaler.referenceResolution = config.referenceResolution;
			scaler.screenMatchMode = config.screenMatchModel;
			scaler.matchWidthOrHeight = config.matchWidthOrHeight;
			
			// Lets pointer events reach graphics under this canvas, such as those with a
			// RelayEventTrigger.
			go.AddComponent<GraphicRaycaster>();
			
			if (config.eventSystem)
			{
				// UI gets input only through an EventSystem, so set eventSystem false on any
				// further canvas.
				go.AddComponent<EventSystem>();
				go.AddComponent<StandaloneInputModule>();
			}
			
			return go;
		}
	}
}
