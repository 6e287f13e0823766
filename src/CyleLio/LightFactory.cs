/*
 * Creates a directional Light on a new, optionally parented GameObject and aims it by rotating the
 * object to the config's Euler direction.
 */
using UnityEngine;

namespace CyleLio
{
	public class LightFactory
	{
		public static Light CreateDirectional(DirectionalLightConfig config, GameObject parent = null)
		{
			GameObject go = new GameObject(config.name);
			if (parent)
			{
				go.transform.SetParent(parent.transform);
			}

			// A world rotation set after parenting, so the parent's rotation does not change the
			// aim.
			go.transform.rotation = Quaternion.Euler(config.direction.x, config.direction.y, config.direction.z);

			Light light = go.AddComponent<Light>();
			light.type = LightType.Directional;
			light.color = config.color;
			light.intensity = config.intensity;
			light.bounceIntensity = config.bounceIntensity;
			light.shadows = config.shadows;

			return light;
		}
	}
}
