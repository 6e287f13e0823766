/*
 * Provides a global event bus keyed by string. Listeners register under a name, and Broadcast
 * calls all of them. Each name holds one combined delegate in eventTable, and a broadcast casts it
 * to the callback type of its own arguments, doing nothing when none is registered or the type
 * differs. A helper object made with the class empties the table on every level load.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public delegate void Callback();
public delegate void Callback<T>(T arg1);
public delegate void Callback<T, U>(T arg1, U arg2);
public delegate void Callback<T, U, V>(T arg1, U arg2, V arg3);

/// <summary>
/// Listeners by message name. Broadcast calls every listener of that name with its argument; Cleanup drops
/// them all, which MessengerHelper does when a level loads.
/// </summary>
static public class Messenger {
	private static Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();
	/// <summary>
	/// The static initializer creates the helper GameObject on first use of Messenger, so the
	/// cleanup hook exists before any listener.
	/// </summary>
	private static MessengerHelper messengerHelper = (new GameObject("MessengerHelper")).AddComponent<MessengerHelper>();

	static public void AddListener(string eventType, Callback handler){
		AddDelegate(eventType, handler);
	}

	static public void AddListener<T>(string eventType, Callback<T> handler){
		AddDelegate(eventType, handler);
	}

	static public void Broadcast(string eventType){
		Callback callback = GetDelegate(eventType) as Callback;
		if(callback != null)
			callback();
	}

	static public void Broadcast<T>(string eventType, T arg1){
		// The as cast gives null when the stored delegate has another signature, so a name
		// registered with Callback<int> ignores Broadcast<string>.
		Callback<T> callback = GetDelegate(eventType) as Callback<T>;
		if(callback != null)
			callback(arg1);
	}

	static public void Cleanup(){
		eventTable.Clear();
	}

	static private void AddDelegate(string eventType, Delegate handler){
		// Combining with null returns the handler alone. Adding the same handler twice makes it
		// run twice, and Combine throws if one name mixes delegate types.
		eventTable[eventType] = Delegate.Combine(GetDelegate(eventType), handler);
	}

	static private Delegate GetDelegate(string eventType){
		Delegate d;
		// When the name is missing, TryGetValue leaves d null.
		eventTable.TryGetValue(eventType, out d);
		return d;
	}
}
