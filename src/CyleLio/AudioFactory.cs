/*
 * Caches audio clips loaded from Resources and hands them out by name. A caller can take the clip
 * itself or get it on a new AudioSource added to a GameObject, and a clip is found only after
 * LoadAudio has loaded it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CyleLio
{
	public class AudioFactory
	{
		private static List<AudioClip> audio = new List<AudioClip>();

		public static void LoadAudio(string name)
		{
			AudioClip clip = Resources.Load<AudioClip>(name);
			audio.Add(clip);
		}
		
		public static AudioClip GetAudioClip(string name)
		{
			for (int i = 0 ; i < audio.Count ; i++)
			{
				// Compares against the clip's own name, not the path given to LoadAudio, and the
				// first match wins.
				if (audio[i].name == name)
				{
					return audio[i];
				}
			}
			
			return null;
		}
		
		public static AudioSource AddAudioSource(GameObject go, string name, bool loop = false)
		{
			AudioSource source = go.AddComponent<AudioSource>();
			source.clip = GetAudioClip(name);
			source.loop = loop;
			// With playOnAwake off, the sound plays only when the caller starts it.
			source.playOnAwake = false;
			return source;
		}
	}
}
