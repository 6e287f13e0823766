/*
 * Settings for LightFactory.CreateDirectional, where direction is Euler angles in degrees and zero
 * shines along +Z.
 */
using UnityEngine;

namespace CyleLio
{
	public class DirectionalLightConfig
	{
		public string name = "Light";
		public Color color = Color.white;
		public float intensity = 1.0f;
		public float bounceIntensity = 1.0f;
		
		public LightShadows shadows;
		public Vector3 direction = Vector3.zero;
	}
}
