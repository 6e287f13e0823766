/*
 * Builds a camera GameObject from a CameraConfig. It parents the object if asked, places it, adds
 * a Camera with the config's projection and clear settings, and adds an AudioListener when
 * requested.
 */
using UnityEngine;

namespace CyleLio
{
	public class CameraFactory
	{
		public static Camera Create(CameraConfig config, GameObject parent = null)
		{
			GameObject go = new GameObject(config.name);
			if (parent)
			{
				go.transform.SetParent(parent.transform);
			}
			
			// Position and rotation are set in world space after parenting, so the parent does not
			// offset them.
			go.transform.position = config.position;
			go.transform.rotation = Quaternion.Euler(config.rotation.x, config.rotation.y, config.rotation.z);
			
			Camera camera = go.AddComponent<Camera>();
			camera.orthographic = config.orthographic;
			// Both the orthographic size and the field of view are set, and the camera uses the
			// one that matches its projection.
			camera.orthographicSize = config.orthographicSize;
			camera.backgroundColor = config.color;
			camera.clearFlags = config.clearFlags;
			camera.nearClipPlane = config.nearClipPlane;
			camera.farClipPlane = config.farClipPlane;
			camera.cullingMask = config.cullingMask;
			camera.fieldOfView = config.fieldOfView;
			
			if (config.audioListener)
			{
				// Keep this on for only one camera, since a scene should have a single active
				// listener.
				go.AddComponent<AudioListener>();
			}
			
			return camera;
		}
	}
}
