/*
 * Settings that CameraFactory.Create copies onto a new camera, with rotation given as Euler angles
 * in degrees.
 */
using UnityEngine;

namespace CyleLio
{
	public class CameraConfig
	{
		public string name = "Camera";
		public Color color = Color.blue;
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000.0f;
		/// <summary>
		/// As a layer bitmask, 1 selects layer 0 only.
		/// </summary>
		public int cullingMask = 1;
		
		public Vector3 position = Vector3.zero;
		public Vector3 rotation = Vector3.zero;
		
		public string tag = "MainCamera";
		
		public bool orthographic;
		public float orthographicSize;
		public float fieldOfView = 60.0f;
		
		public bool audioListener = true;
	}
}
