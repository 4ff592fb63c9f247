/*
 * Plays sound clips through one manager object, made on first use. Each Play adds a fresh
 * AudioSource to that object. A coroutine then waits out the delay, plays the clip, waits its
 * length, and stops and removes the source. PlayFromSet picks one clip of a list at random.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SlotsAudioManager : MonoBehaviour {
	private static SlotsAudioManager instance;

	public static SlotsAudioManager Instance {
		get {
			if (instance == null) {
				instance = new GameObject ("SlotsAudioManager").AddComponent <SlotsAudioManager> ();
			}
			return instance;
		}
	}

	// Plays the clip after delay seconds, looping it for duration seconds when duration > 0; returns how long it plays.
	public float Play (AudioClip clip, float volume, float delay, float duration)
	{
		AudioSource source = gameObject.AddComponent <AudioSource> ();
		source.clip = clip;
		source.volume = volume;
		source.loop = duration > 0;
		float length = duration > 0 ? duration : clip.length;
		StartCoroutine (PlayFor (source, delay, length));
		return length;
	}

	public float PlayFromSet (List <AudioClip> set, float volume, float delay)
	{
		// The integer Random.Range excludes its maximum, so the index runs from 0 to Count - 1; an
		// empty set throws on the index.
		return Play (set [Random.Range (0, set.Count)], volume, delay, 0);
	}

	private IEnumerator PlayFor (AudioSource source, float delay, float length)
	{
		yield return new WaitForSeconds (delay);
		source.Play ();
		yield return new WaitForSeconds (length);
		source.Stop ();
		Destroy (source);
	}
}
