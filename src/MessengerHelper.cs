/*
 * Survives scene loads and empties Messenger's listeners after each load.
 */
using UnityEngine;

public sealed class MessengerHelper : MonoBehaviour
{
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}
	
	public void OnLevelWasLoaded(int unused)
	{
		Messenger.Cleanup();
	}
}
